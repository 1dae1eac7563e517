/*
 * Drives three digit displays, each a list of objects of which one is shown. Each button hides its
 * current entry, advances its counter with wraparound to 0 and shows the next entry, then checks
 * whether the counters read 6, 1 and 9; on a match they are appended to pushed and st16check is
 * invoked with that list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ST16テンキー。
/// </summary>
public class TenkeySt16 : MonoBehaviour 
{
	[SerializeField]
	private List<GameObject> text00 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text01 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> text02 = new List<GameObject>();
	int cnt00;
	int cnt01;
	int cnt02;
	List<int> pushed = new List<int>();
	public St16Check st16check;

	public void Init(St16Check check)
	{
		st16check = check;
	}

	public void OnBtn00()
	{
		AudioController.Play("door_btn");
		// Wrap example: with 10 entries, counter 9 advances to 10, resets to 0, and entry 0 is
		// shown.
		text00[cnt00].SetActive(false);
		cnt00++;
		if(cnt00 >= text00.Count)
		{
			cnt00 = 0;
		}
		text00[cnt00].SetActive(true);
		KeyCheck();
	}

	public void OnBtn01()
	{
		AudioController.Play("door_btn");
		text01[cnt01].SetActive(false);
		cnt01++;
		if(cnt01 >= text01.Count)
		{
			cnt01 = 0;
		}
		text01[cnt01].SetActive(true);
		KeyCheck();
	}

	public void OnBtn02()
	{
		AudioController.Play("door_btn");
		text02[cnt02].SetActive(false);
		cnt02++;
		if(cnt02 >= text02.Count)
		{
			cnt02 = 0;
		}
		text02[cnt02].SetActive(true);
		KeyCheck();
	}
	
	private void KeyCheck()
	{
		if(cnt00 == 6 && cnt01 == 1 && cnt02 == 9)
		{
			pushed.Add(cnt00);
			pushed.Add(cnt01);
			pushed.Add(cnt02);
			if (st16check != null)
			{
				st16check.Invoke(pushed);
			}
		}
	}
}
