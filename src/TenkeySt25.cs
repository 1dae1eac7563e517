/*
 * Turns each key tap into a growing list of key numbers for the stage's check. A tap plays a
 * sound, hides the key, and locks other touches for 0.2 seconds. It then adds the key's number and
 * passes the whole list to st25check. BoxMiss shows every key again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST25テンキー。
/// 押したキーは隠れ(BoxMiss で全部戻る)、押した順の番号をそのたびに全部渡す。間違えた時はステージがリストを消す。
/// </summary>
public class TenkeySt25 : MonoBehaviour
{
	/// <summary>
	/// キー。各キーの名前はこのリストでの自分の番号。
	/// </summary>
	[SerializeField]
	private List<GameObject> btns = new List<GameObject>();

	/// <summary>
	/// Nothing here clears this list, so each check gets every tap since someone else last cleared
	/// it.
	/// </summary>
	List<int> pushes = new List<int>();
	public St25Check st25check;

	public void Init(St25Check check)
	{
		st25check = check;
	}

	/// <summary>
	/// 入力ボタンの表示
	/// </summary>
	public void BoxMiss()
	{
		for (int i = 0; i < btns.Count; i++)
		{
			btns[i].SetActive(true);
		}
	}

	public void OnKey(GameObject obj)
	{
		KeyPush(obj.name);
	}

	private void KeyPush(string name)
	{
		AudioController.Play("door_btn");

		int index = -1;
		int.TryParse(name, out index);
		if (index == -1)
			return;

		// 再生中はタッチできないようにする。
		Singleton<BaseGameManager>.Instance.EventLock(true);
		StartCoroutine(IPush(index));
	}

	private IEnumerator IPush(int index)
	{
		btns[index].SetActive(false);
		yield return CoroutineCommon.Wait(0.2f);

		// イベントロック解除
		Singleton<BaseGameManager>.Instance.EventLock(false);

		// 入力キーを配列に格納し答え合わせをする。
		pushes.Add(index);
		if (st25check != null)
		{
			st25check.Invoke(pushes);
		}
	}
}
