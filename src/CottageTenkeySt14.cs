/*
 * Runs a four-button code lock. Each press plays a sound, shows that button's pressed image,
 * disables the other three colliders and stores its digit in a four-slot buffer. Each release
 * hides the image and calls TenkeyCheck. Once four digits are stored, the entry is compared with
 * 4-2-1-3. A match reports to BaseGameManager; a miss shows the error object and locks the toolbar
 * for half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameUtil;
using UI;

public class CottageTenkeySt14: MonoBehaviour {

	[SerializeField]
	GameObject error = null;

	[SerializeField]
	List<Collider2D> btns = new List<Collider2D>();

	int tenkeycnt = 0;

	[SerializeField]
	List<GameObject> pushs = new List<GameObject>();

	/// <summary>
	/// Set once the code is solved, which stops TenkeyCheck from re-enabling the buttons
	/// afterwards.
	/// </summary>
	bool istenkey = false;

	/// <summary>
	/// One digit per press, written at tenkeycnt, which goes back to 0 only when TenkeyCheck sees
	/// four entries.
	/// </summary>
	string[] keys = new string[4];

	public void OnTenkey01() {
		AudioController.Play("Tenkey");

		// Turning off the other colliders keeps a second key from registering while this one is
		// held.
		btns[1].enabled = false;
		btns[2].enabled = false;
		btns[3].enabled = false;
		pushs [0].SetActive (true);
		keys [tenkeycnt] = "1";
		tenkeycnt++;
	}

	public void ReleaseTenkey01() {
		pushs [0].SetActive (false);
		TenkeyCheck ();
	}

	public void OnTenkey02() {
		AudioController.Play("Tenkey");

		btns[0].enabled = false;
		btns[2].enabled = false;
		btns[3].enabled = false;
		pushs [1].SetActive (true);
		keys [tenkeycnt] = "2";
		tenkeycnt++;
	}

	public void ReleaseTenkey02() {
		pushs [1].SetActive (false);
		TenkeyCheck ();
	}

	public void OnTenkey03() {
		AudioController.Play("Tenkey");

		btns[1].enabled = false;
		btns[0].enabled = false;
		btns[3].enabled = false;
		pushs [2].SetActive (true);
		keys [tenkeycnt] = "3";
		tenkeycnt++;
	}

	public void ReleaseTenkey03() {
		pushs [2].SetActive (false);
		TenkeyCheck ();
	}

	public void OnTenkey04() {
		AudioController.Play("Tenkey");

		btns[1].enabled = false;
		btns[2].enabled = false;
		btns[0].enabled = false;
		pushs [3].SetActive (true);
		keys [tenkeycnt] = "4";
		tenkeycnt++;
	}

	public void ReleaseTenkey04() {
		pushs [3].SetActive (false);
		TenkeyCheck ();
	}

	void TenkeyCheck() {
		if(tenkeycnt == 4) {
			if(keys[0] == "4" && keys[1] == "2" && keys[2] == "1" && keys[3] == "3") {
				AudioController.Play("Clear");

				btns[0].enabled = false;
				btns[1].enabled = false;
				btns[2].enabled = false;
				btns[3].enabled = false;
				tenkeycnt = 0;
				istenkey = true;
				Singleton<BaseGameManager>.Instance.ReceiveResult();
			} else {
				AudioController.Play("Error");

				btns[0].enabled = false;
				btns[1].enabled = false;
				btns[2].enabled = false;
				btns[3].enabled = false;
				tenkeycnt = 0;
				Singleton<BaseGameManager>.Instance.EventLock(ToolBarType.All, true);
				error.SetActive(true);
				StartCoroutine(IError());
			}
		}
		// Runs after a partial entry and after a wrong code, re-enabling all colliders 0.1 s
		// later; only a solved lock leaves them off.
		if(istenkey == false) {
			StartCoroutine(IBtnCol());
		}
	}

	IEnumerator IBtnCol() {
		yield return new WaitForSeconds(0.1f);
		btns[0].enabled = true;
		btns[1].enabled = true;
		btns[2].enabled = true;
		btns[3].enabled = true;
	}

	/// <summary>
	/// After 0.5 s this clears the error display, all four pressed images and the toolbar lock,
	/// ready for a fresh attempt.
	/// </summary>
	IEnumerator IError() {
		yield return new WaitForSeconds(0.5f);
		error.SetActive(false);
		btns[0].enabled = true;
		btns[1].enabled = true;
		btns[2].enabled = true;
		btns[3].enabled = true;
		pushs[0].SetActive(false);
		pushs[1].SetActive(false);
		pushs[2].SetActive(false);
		pushs[3].SetActive(false);
		Singleton<BaseGameManager>.Instance.EventLock(ToolBarType.All, false);
	}
}
