/*
 * Drives four digit displays, each a list of objects of which one is shown. Each button hides its
 * current entry, advances its counter with wraparound to 0 and shows the next entry, then checks
 * whether the counters read 2, 0, 1 and 6; on a match they are appended to pushes and st13check is
 * invoked with that list. PushedKeyClear empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// St13テンキー用
/// </summary>
public class TenkeySt13 : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> text01 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text02 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text03 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text04 = new List<GameObject>();
	int cnt01 = 0;
	int cnt02 = 0;
	int cnt03 = 0;
	int cnt04 = 0;
	List<int> pushes = new List<int>();
	public St13Check st13check;

	public void Init(St13Check check)
	{
		st13check = check;
	}

	/// <summary>
	/// テキスト表示切り替え
	/// </summary>
	public void OnBtn01()
	{
		AudioController.Play("door_btn");
		// Wrap example: with 10 entries, counter 9 advances to 10, resets to 0, and entry 0 is
		// shown.
		text01[cnt01].SetActive(false);
		cnt01++;
		if (cnt01 >= text01.Count)
		{
			cnt01 = 0;
		}
		text01[cnt01].SetActive(true);
		PushedKeyCheck();
	}

	/// <summary>
	/// テキスト表示切り替え
	/// </summary>
	public void OnBtn02()
	{
		AudioController.Play("door_btn");
		text02[cnt02].SetActive(false);
		cnt02++;
		if (cnt02 >= text02.Count)
		{
			cnt02 = 0;
		}
		text02[cnt02].SetActive(true);
		PushedKeyCheck();
	}

	/// <summary>
	/// テキスト表示切り替え
	/// </summary>
	public void OnBtn03()
	{
		AudioController.Play("door_btn");
		text03[cnt03].SetActive(false);
		cnt03++;
		if (cnt03 >= text03.Count)
		{
			cnt03 = 0;
		}
		text03[cnt03].SetActive(true);
		PushedKeyCheck();
	}

	/// <summary>
	/// テキスト表示切り替え
	/// </summary>
	public void OnBtn04()
	{
		AudioController.Play("door_btn");
		text04[cnt04].SetActive(false);
		cnt04++;
		if (cnt04 >= text04.Count)
		{
			cnt04 = 0;
		}
		text04[cnt04].SetActive(true);
		PushedKeyCheck();
	}

	/// <summary>
	/// 入力キーが正解か確認する。（答え合わせ）
	/// </summary>
	private void PushedKeyCheck()
	{
		// Counters are indexes of the visible entry in each list, starting at 0, so a match means
		// entries 2, 0, 1 and 6 are shown; cnt02 of 0 matches at start or after a full cycle.
		if (cnt01 == 2 && cnt02 == 0 && cnt03 == 1 && cnt04 == 6)
		{
			//入力キーを配列に格納し答え合わせをする。
			pushes.Add(cnt01);
			pushes.Add(cnt02);
			pushes.Add(cnt03);
			pushes.Add(cnt04);
			if (st13check != null)
			{
				st13check.Invoke(pushes);
			}
		}
	}

	public void PushedKeyClear()
	{
		pushes.Clear();
	}

}
