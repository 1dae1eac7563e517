/*
 * Two-button sequence lock. Each press shows the dolphin facing that side, shows its pushed image
 * and stores a string in a six-slot buffer. Each release hides the pushed image and runs the
 * check. After six entries, the order left, left, right, right, left, right clears the puzzle and
 * disables both button colliders. Any other order plays an error, resets the count and shows the
 * error object for half a second with the colliders off.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DolphinObjSt16 : MonoBehaviour {

    [SerializeField]
    private GameObject dolphinleft;
    [SerializeField]
    private GameObject dolphinright;
    [SerializeField]
    private GameObject leftpush;
    [SerializeField]
    private GameObject rightpush;
    [SerializeField]
    private GameObject error;
    [SerializeField]
    private List<Collider2D> btns = new List<Collider2D>();

    private int cnt;
    /// <summary>
    /// Entries are stored in press order, and cnt is the next write index. Only the wrong-code
    /// branch resets cnt to 0.
    /// </summary>
    private string[] tenkeys = new string[6];

    public void OnLeftButton() {
        AudioController.Play("Tenkey");
        dolphinleft.SetActive(true);
        dolphinright.SetActive(false);
        leftpush.SetActive(true);
        tenkeys[cnt] = "左";
        cnt++;
    }
    public void ReleaseLeftButton() {
        leftpush.SetActive(false);
        CheckKeys();
    }
    public void OnRightButton() {
        AudioController.Play("Tenkey");
        dolphinleft.SetActive(false);
        dolphinright.SetActive(true);
        rightpush.SetActive(true);
        tenkeys[cnt] = "右";
        cnt++;
    }
    public void ReleaseRightButton() {
        rightpush.SetActive(false);
        CheckKeys();
    }
    private void CheckKeys() {
        if (cnt >= 6) {
            if (tenkeys[0] == "左" && tenkeys[1] == "左" && tenkeys[2] == "右" && tenkeys[3] == "右" && tenkeys[4] == "左" && tenkeys[5] == "右") {
                AudioController.Play("Clear");
                btns[0].enabled = false;
                btns[1].enabled = false;
                Singleton<BaseGameManager>.Instance.ReceiveResult();
            } else {
                AudioController.Play("Error");
                // Turning the colliders off blocks presses while the error shows; IError turns
                // them back on after 0.5 s.
                btns[0].enabled = false;
                btns[1].enabled = false;
                cnt = 0;
                error.SetActive(true);
                StartCoroutine(IError());
            }
        }
    }
    private IEnumerator IError() {
        yield return new WaitForSeconds(0.5f);
        error.SetActive(false);
        btns[0].enabled = true;
        btns[1].enabled = true;
    }

}
