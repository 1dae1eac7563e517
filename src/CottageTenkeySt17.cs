/*
 * Runs a five-wheel number lock. Each key has a list of normal text objects and a matching list of
 * pressed text objects, both indexed by one counter per key. Pressing hides both objects for the
 * current index, advances the counter with wraparound at the normal list's Count, and shows the
 * pressed object for the new index. Releasing shows the normal object for that index and calls
 * TenkeyCheck. The lock opens when the counters read 2, 0, 7, 9 and 5.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameUtil;

public class CottageTenkeySt17 : MonoBehaviour {

	[SerializeField]
	List<GameObject> tenkey01text = new List<GameObject>();

	[SerializeField]
	List<GameObject> tenkey02text = new List<GameObject>();

	[SerializeField]
	List<GameObject> tenkey03text = new List<GameObject>();

	[SerializeField]
	List<GameObject> tenkey04text = new List<GameObject>();

	[SerializeField]
	List<GameObject> tenkey05text = new List<GameObject>();

  /// <summary>
  /// Each pressed list is indexed by the same counter as its normal list, so it must hold at least
  /// as many entries.
  /// </summary>
  [SerializeField]
    List<GameObject> tenkey01pushtext = new List<GameObject>();
  
  [SerializeField]
    List<GameObject> tenkey02pushtext = new List<GameObject>();
  
  [SerializeField]
    List<GameObject> tenkey03pushtext = new List<GameObject>();
  
  [SerializeField]
    List<GameObject> tenkey04pushtext = new List<GameObject>();
  
  [SerializeField]
    List<GameObject> tenkey05pushtext = new List<GameObject>();

	/// <summary>
	/// The target value 9 for key four needs at least ten entries in that key's lists.
	/// </summary>
	int tenkey01cnt = 0;
	int tenkey02cnt = 0;
	int tenkey03cnt = 0;
	int tenkey04cnt = 0;
	int tenkey05cnt = 0;

	public void OnTenkey01() {
		AudioController.Play("Tenkey");

		tenkey01text [tenkey01cnt].SetActive (false);
      tenkey01pushtext [tenkey01cnt].SetActive (false);
		tenkey01cnt++;
		// The wrap uses the normal list's Count; with ten entries, 9 becomes 10 and returns to 0.
		if(tenkey01cnt >= tenkey01text.Count) {
			tenkey01cnt = 0;
		}
      // Shown at the advanced index, so the pressed look already carries the next value. It is
      // hidden on the next press, not on release.
      tenkey01pushtext [tenkey01cnt].SetActive (true);
	} 

	public void Release01() {
		tenkey01text [tenkey01cnt].SetActive (true);

		TenkeyCheck();
	}

	public void OnTenkey02() {
		AudioController.Play("Tenkey");

		tenkey02text [tenkey02cnt].SetActive (false);
      tenkey02pushtext [tenkey02cnt].SetActive (false);
		tenkey02cnt++;
		if(tenkey02cnt >= tenkey02text.Count) {
			tenkey02cnt = 0;
		}
      tenkey02pushtext [tenkey02cnt].SetActive (true);
	}

	public void Release02() {
		tenkey02text [tenkey02cnt].SetActive (true);

		TenkeyCheck();
	}

	public void OnTenkey03() {
		AudioController.Play("Tenkey");

		tenkey03text [tenkey03cnt].SetActive (false);
      tenkey03pushtext [tenkey03cnt].SetActive (false);
		tenkey03cnt++;
		if(tenkey03cnt >= tenkey03text.Count) {
			tenkey03cnt = 0;
		}
      tenkey03pushtext [tenkey03cnt].SetActive (true);
	}

	public void Release03() {
		tenkey03text [tenkey03cnt].SetActive (true);

		TenkeyCheck();
	}

	public void OnTenkey04() {
		AudioController.Play("Tenkey");

		tenkey04text [tenkey04cnt].SetActive (false);
      tenkey04pushtext [tenkey04cnt].SetActive (false);
		tenkey04cnt++;
		if(tenkey04cnt >= tenkey04text.Count) {
			tenkey04cnt = 0;
		}
      tenkey04pushtext [tenkey04cnt].SetActive (true);
	}

	public void Release04() {
		tenkey04text [tenkey04cnt].SetActive (true);

		TenkeyCheck();
	}

	public void OnTenkey05() {
		AudioController.Play("Tenkey");

		tenkey05text [tenkey05cnt].SetActive (false);
      tenkey05pushtext [tenkey05cnt].SetActive (false);
		tenkey05cnt++;
		if(tenkey05cnt >= tenkey05text.Count) {
			tenkey05cnt = 0;
		}
      tenkey05pushtext [tenkey05cnt].SetActive (true);
	}

	public void Release05() {
		tenkey05text [tenkey05cnt].SetActive (true);

		TenkeyCheck();
	}

	void TenkeyCheck() {
		// Checked after each release. From 0, key three needs seven presses and key four nine to
		// match.
		if(tenkey01cnt == 2 && tenkey02cnt == 0 && tenkey03cnt == 7 && tenkey04cnt == 9 && tenkey05cnt == 5) {
			AudioController.Play("Clear");

			Singleton<BaseGameManager>.Instance.ReceiveResult();
		}
	}
}
