/*
 * Statue parts rise in tap order: each new part's index is appended to highs, and the whole list
 * goes to statueHighCheck. Once every part is up, the next tap lowers them all and clears the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST03 石像の高さ入力（背景オブジェクト）。
/// 像のパーツ(名前が番号)をタップするとそのパーツがせり上がり、上げた順の番号をそのたびに全部
/// statueHighCheck に渡す。全部上がった後のタップで全部下がり、最初からやり直す。
/// </summary>
public class StatueHigher : MonoBehaviour
{
	/// <summary>
	/// 像のパーツ。番号順。PlayForward で上がり、PlayReverse で下がる。
	/// </summary>
	[SerializeField]
	private List<TweenPosition> statues = new List<TweenPosition>();

	List<int> highs = new List<int>();
	public StatueHighCheck statueHighCheck;

	public void Init(StatueHighCheck check)
	{
		statueHighCheck = check;
	}

	/// <summary>
	/// パーツタップ時
	/// </summary>
	public void OnStatue(GameObject obj)
	{
		int index = -1;
		int.TryParse(obj.name, out index);
		if (index == -1)
			return;

		// 全部上がった後は全部下げてやり直し
		if (highs.Count >= statues.Count)
		{
			AudioController.Play("stone");
			for (int i = 0; i < statues.Count; i++)
			{
				statues[i].PlayReverse();
			}
			highs.Clear();
			return;
		}
		// 上がっているパーツはそれ以上上がらない
		if (highs.Contains(index))
			return;

		AudioController.Play("stone");
		// The part's name is used as a zero-based index into statues, so a part named 2 raises
		// statues[2].
		statues[index].PlayForward();
		highs.Add(index);
		// 答え合わせ
		if (statueHighCheck != null)
		{
			statueHighCheck.Invoke(highs);
		}
	}
}
