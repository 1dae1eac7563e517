/*
 * Runs a six-key color dial in which each key steps through its own list of color objects and
 * shows one at a time. Pressing hides the shown object and advances that key's index, wrapping at
 * the list's Count. Releasing shows the object at the new index and calls TenkeyCheck. The puzzle
 * is solved when the six indices read 0, 1, 2, 2, 0 and 3 together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameUtil;

public class CottageTenkeySt15 : MonoBehaviour {

	[SerializeField]
	List<GameObject> tenkey01color = new List<GameObject>();

	[SerializeField]
	List<GameObject> tenkey02color = new List<GameObject>();

	[SerializeField]
	List<GameObject> tenkey03color = new List<GameObject>();

	[SerializeField]
	List<GameObject> tenkey04color = new List<GameObject>();

	[SerializeField]
	List<GameObject> tenkey05color = new List<GameObject>();

	[SerializeField]
	List<GameObject> tenkey06color = new List<GameObject>();

	/// <summary>
	/// Index of the shown color for each key, kept within 0 to Count minus 1 of its list.
	/// </summary>
	int tenkey01cnt = 0;
	int tenkey02cnt = 0;
	int tenkey03cnt = 0;
	int tenkey04cnt = 0;
	int tenkey05cnt = 0;
	int tenkey06cnt = 0;

	public void OnTenkey01() {
		AudioController.Play("Tenkey");

		tenkey01color[tenkey01cnt].SetActive(false);
		tenkey01cnt++;
		// With four colors, index 3 becomes 4 and wraps to 0, so four presses from the start bring
		// a key back to its first color.
		if(tenkey01cnt >= tenkey01color.Count) {
			tenkey01cnt = 0;
		}
	} 

	public void Release01() {
		// Between press and release no color of this key is active; the new one first appears
		// here.
		tenkey01color[tenkey01cnt].SetActive(true);

		TenkeyCheck();
	}

	public void OnTenkey02() {
		AudioController.Play("Tenkey");

		tenkey02color[tenkey02cnt].SetActive(false);
		tenkey02cnt++;
		if(tenkey02cnt >= tenkey02color.Count) {
			tenkey02cnt = 0;
		}
	}

	public void Release02() {
		tenkey02color[tenkey02cnt].SetActive(true);

		TenkeyCheck();
	}

	public void OnTenkey03() {
		AudioController.Play("Tenkey");

		tenkey03color[tenkey03cnt].SetActive(false);
		tenkey03cnt++;
		if(tenkey03cnt >= tenkey03color.Count) {
			tenkey03cnt = 0;
		}
	}

	public void Release03() {
		tenkey03color[tenkey03cnt].SetActive(true);

		TenkeyCheck();
	}

	public void OnTenkey04() {
		AudioController.Play("Tenkey");

		tenkey04color[tenkey04cnt].SetActive(false);
		tenkey04cnt++;
		if(tenkey04cnt >= tenkey04color.Count) {
			tenkey04cnt = 0;
		}
	}

	public void Release04() {
		tenkey04color[tenkey04cnt].SetActive(true);

		TenkeyCheck();
	}

	public void OnTenkey05() {
		AudioController.Play("Tenkey");

		tenkey05color[tenkey05cnt].SetActive(false);
		tenkey05cnt++;
		if(tenkey05cnt >= tenkey05color.Count) {
			tenkey05cnt = 0;
		}
	}

	public void Release05() {
		tenkey05color[tenkey05cnt].SetActive(true);

		TenkeyCheck();
	}

	public void OnTenkey06() {
		AudioController.Play("Tenkey");

		tenkey06color[tenkey06cnt].SetActive(false);
		tenkey06cnt++;
		if(tenkey06cnt >= tenkey06color.Count) {
			tenkey06cnt = 0;
		}
	}

	public void Release06() {
		tenkey06color[tenkey06cnt].SetActive(true);

		TenkeyCheck();
	}

	/// <summary>
	/// Runs on every release and keeps no solved flag, so any release that leaves the indices on
	/// the target calls ReceiveResult again.
	/// </summary>
	void TenkeyCheck() {
		if(tenkey01cnt == 0 && tenkey02cnt == 1 && tenkey03cnt == 2 && tenkey04cnt == 2 && tenkey05cnt == 0 && tenkey06cnt == 3) {
			AudioController.Play("Clear");

			Singleton<BaseGameManager>.Instance.ReceiveResult();
		}
	}
}
