/*
 * Pedestal puzzle: each tap places the first held pot in 01, 02, 03 order, appends its number to
 * puts and hands that same list to pillarCheck. After three placements the next tap gives all
 * three items back, hides the pieces and starts over.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST02 台座に土器を置く。
/// 台座をタップすると持っている土器（01, 02, 03 の順に最初に見つかった物）を置き、置いた土器の番号
/// (1～3)を置いた順に溜めて、そのたびに全部を pillarCheck に渡す。
/// 全部置いた後のタップで土器をアイテムに戻し、最初からやり直す。
/// </summary>
public class PillarPut : MonoBehaviour
{
	/// <summary>
	/// 台座に置いた土器の表示。土器01, 02, 03 の順。
	/// </summary>
	[SerializeField]
	private List<GameObject> pieces = new List<GameObject>();

	/// <summary>
	/// 土器のアップタグ（所持フラグ）とアイテムID。番号順。
	/// </summary>
	private string[] uptags = { "土器01St02", "土器02St02", "土器03St02" };
	private string[] itemids = { "item_02_ornament_01", "item_02_ornament_02", "item_02_ornament_03" };

	List<int> puts = new List<int>();
	public PillarCheck pillarCheck;

	public void Init(PillarCheck check)
	{
		pillarCheck = check;
	}

	/// <summary>
	/// 台座タップ時
	/// </summary>
	public void OnPut()
	{
		// 全部置いた後は土器を戻してやり直し
		if (puts.Count >= uptags.Length)
		{
			for (int i = 0; i < uptags.Length; i++)
			{
				Singleton<BaseGameManager>.Instance.GetItem.ItemGet(itemids[i], uptags[i], false);
				pieces[i].SetActive(false);
			}
			puts.Clear();
			return;
		}
		// Checks the held flags in order; if none is set, the tap does nothing.
		for (int i = 0; i < uptags.Length; i++)
		{
			if (Session.GetBoolean(uptags[i], false))
			{
				Singleton<BaseGameManager>.Instance.GetItem.ItemUsed(uptags[i]);
				pieces[i].SetActive(true);
				// Stored 1-based: placing pot 02 (i = 1) adds 2.
				puts.Add(i + 1);
				// 答え合わせ
				if (pillarCheck != null)
				{
					pillarCheck.Invoke(puts);
				}
				return;
			}
		}
	}
}
