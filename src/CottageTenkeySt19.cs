/*
 * Three-button sequence lock. Each press plays a sound, shows that button's pushed image and
 * stores its string in a three-slot buffer. Each release hides the image and runs the check. Once
 * three entries are stored, pressing buttons 03, 02 and 01 in that order clears the puzzle and
 * reports to BaseGameManager. Any other order plays an error and shows the error object for half a
 * second, with EventLock set to true on all toolbars, then unlocks.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CottageTenkeySt19 : MonoBehaviour {

    [SerializeField]
    private GameObject error;
    [SerializeField]
    private List<GameObject> pushs = new List<GameObject>();

    /// <summary>
    /// Counts the entries stored since the last reset and is also the next write index into keys.
    /// Both outcomes of the check set it back to 0, so the next attempt overwrites from slot 0.
    /// </summary>
    private int tenkeycnt;
    private string[] keys = new string[3];

    public void OnTenkey01() {
        AudioController.Play("Tenkey");
        pushs[0].SetActive(true);
        keys[tenkeycnt] = "左";
        tenkeycnt++;
    }
    public void ReleaseTenkey01() {
        pushs[0].SetActive(false);
        TenkeyCheck();
    }
    public void OnTenkey02() {
        AudioController.Play("Tenkey");
        pushs[1].SetActive(true);
        keys[tenkeycnt] = "中";
        tenkeycnt++;
    }
    public void ReleaseTenkey02() {
        pushs[1].SetActive(false);
        TenkeyCheck();
    }
    public void OnTenkey03() {
        AudioController.Play("Tenkey");
        pushs[2].SetActive(true);
        keys[tenkeycnt] = "右";
        tenkeycnt++;
    }
    public void ReleaseTenkey03() {
        pushs[2].SetActive(false);
        TenkeyCheck();
    }

    private void TenkeyCheck() {
        if (tenkeycnt >= 3) {
            // Only the press order 03, 02, 01 produces this exact sequence of strings.
            if (keys[0] == "右" && keys[1] == "中" && keys[2] == "左") {
                AudioController.Play("Clear");
                tenkeycnt = 0;
                Singleton<BaseGameManager>.Instance.ReceiveResult();
            } else {
                AudioController.Play("Error");
                tenkeycnt = 0;
                Singleton<BaseGameManager>.Instance.EventLock(UI.ToolBarType.All,true);
                error.SetActive(true);
                StartCoroutine(IError());
            }
        }
    }
    private IEnumerator IError() {
        yield return new WaitForSeconds(0.5f);
        error.SetActive(false);
        Singleton<BaseGameManager>.Instance.EventLock(UI.ToolBarType.All, false);
    }

}
