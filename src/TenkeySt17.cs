/*
 * Drives four digit displays, each a list of objects of which one is shown. Each button hides its
 * current entry, advances its counter with wraparound to 0 and shows the next entry, then checks
 * whether the counters read 0, 9, 3 and 6; on a match they are appended to pushed and st17check is
 * invoked with that list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST17テンキー。
/// </summary>
public class TenkeySt17 : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> text00 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text01 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text02 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text03 = new List<GameObject>();
	int cnt00;
	int cnt01;
	int cnt02;
	int cnt03;
	List<int> pushed = new List<int>();
	public St17Check st17check;

	public void Init(St17Check check)
	{
		st17check = check;
	}

	public void OnBtn00()
	{
		AudioController.Play("door_btn");
		text00[cnt00].SetActive(false);
		cnt00++;
		if (cnt00 >= text00.Count)
		{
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
		InputCheck();
	}

	private void InputCheck()
	{
		// Because cnt00 must be 0, the first display matches at start or after a full cycle
		// through text00.
		if (cnt00 == 0 && cnt01 == 9 && cnt02 == 3 && cnt03 == 6)
		{
			pushed.Add(cnt00);
			pushed.Add(cnt01);
			pushed.Add(cnt02);
			pushed.Add(cnt03);
			if (st17check != null)
			{
				st17check.Invoke(pushed);
			}
		}
	}
}
