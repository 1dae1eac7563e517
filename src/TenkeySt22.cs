/*
 * Three dials, each a list of text objects with one shown at a time. Each button hides the current
 * entry, steps its counter with wrap-around, shows the next entry and rechecks, reporting only
 * when the dials read 1, 0, 2.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST22テンキー。3つのダイヤル。
/// ステージは間違いに何もしないので、ダイヤルが 1-0-2 になった時だけ知らせる。
/// </summary>
public class TenkeySt22 : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> text00 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text01 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text02 = new List<GameObject>();
	/// <summary>
	/// 各ダイヤルの表示中の番号。0から。
	/// </summary>
	int cnt00;
	int cnt01;
	int cnt02;
	List<int> pushed = new List<int>();
	public St22Check st22check;

	public void Init(St22Check check)
	{
		st22check = check;
	}

	public void OnBtn00()
	{
		AudioController.Play("door_btn");
		text00[cnt00].SetActive(false);
		cnt00++;
		// 最後の次は0に戻る
		if (cnt00 >= text00.Count)
		{
			// Example: with four entries, stepping from 3 gives 4, which wraps to 0.
			cnt00 = 0;
		}
		text00[cnt00].SetActive(true);
		InputCheck();
	}

	public void OnBtn01()
	{
		AudioController.Play("door_btn");
		text01[cnt01].SetActive(false);
		cnt01++;
		if (cnt01 >= text01.Count)
		{
			cnt01 = 0;
		}
		text01[cnt01].SetActive(true);
		InputCheck();
	}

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
		InputCheck();
	}

	/// <summary>
	/// Called after every dial step, so a match is reported each time any button brings the dials
	/// back to 1, 0, 2.
	/// </summary>
	private void InputCheck()
	{
		// 1-0-2 の時だけダイヤル順に [1, 0, 2] を渡す
		if (cnt00 == 1 && cnt01 == 0 && cnt02 == 2)
		{
			pushed.Add(cnt00);
			pushed.Add(cnt01);
			pushed.Add(cnt02);
			if (st22check != null)
			{
				st22check.Invoke(pushed);
			}
		}
	}
}
