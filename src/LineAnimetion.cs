using System.Collections;
using UnityEngine;

/// <summary>
/// ST14 光線のアニメーション（背景オブジェクト）。
/// Play の度に光線(line)の複製を出してその Tween を流し、終わったら消す。続けて押すと光線が重なって流れる。
/// </summary>
public class LineAnimetion : MonoBehaviour
{
	/// <summary>
	/// 光線の元。TweenPosition か TweenAlpha を1つ持つ(Style Once)子オブジェクト。
	/// </summary>
	[SerializeField]
	private GameObject line;

	/// <summary>
	/// 光線の元は隠しておく
	/// </summary>
	public void Init()
	{
		line.SetActive(false);
	}

	/// <summary>
	/// 光線を流す
	/// </summary>
	public void Play()
	{
		GameObject obj = Instantiate(line, line.transform.parent);
		obj.SetActive(true);
		StartCoroutine(ILine(obj));
	}

	private IEnumerator ILine(GameObject obj)
	{
		UITweener tween = obj.GetComponent<UITweener>();
		tween.ResetToBeginning();
		tween.PlayForward();
		// 流れ終わると Tween は止まる
		yield return new WaitWhile(() => tween.enabled);
		Destroy(obj);
	}
}
