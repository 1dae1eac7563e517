/*
 * Nine toggle buttons. Each press plays a sound, flips that button's flag, shows or hides its
 * pushs image to match, and then checks the flags. The puzzle clears only when all nine flags are
 * on at the same time, in any order. There is no failure path: pressing a lit button just turns it
 * off again and removes it from the set.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CottageTenkeySt20 : MonoBehaviour {

    [SerializeField]
    private List<GameObject> pushs = new List<GameObject>();

    /// <summary>
    /// One flag per button, all false at start. Each flag mirrors whether the matching pushs image
    /// is active.
    /// </summary>
    private bool is01;
    private bool is02; 
    private bool is03; 
    private bool is04; 
    private bool is05; 
    private bool is06; 
    private bool is07; 
    private bool is08; 
    private bool is09;

    public void OnTenkey01() {
        AudioController.Play("Tenkey");
        // The first press turns the image and flag on, and the next press turns both off.
        if (!is01) {
            pushs[0].SetActive(true);
            is01 = true;
        } else {
            pushs[0].SetActive(false);
            is01 = false;
        }
        // The check runs after every toggle, whether on or off, so the press that sets the ninth
        // flag is the one that clears.
        TenkeyCheck();
    }
    public void OnTenkey02() {
        AudioController.Play("Tenkey");
        if (!is02) {
            pushs[1].SetActive(true);
            is02 = true;
        } else {
            pushs[1].SetActive(false);
            is02 = false;
        }
        TenkeyCheck();
    }
    public void OnTenkey03() {
        AudioController.Play("Tenkey");
        if (!is03) {
            pushs[2].SetActive(true);
            is03 = true;
        } else {
            pushs[2].SetActive(false);
            is03 = false;
        }
        TenkeyCheck();
    }
    public void OnTenkey04() {
        AudioController.Play("Tenkey");
        if (!is04) {
            pushs[3].SetActive(true);
            is04 = true;
        } else {
            pushs[3].SetActive(false);
            is04 = false;
        }
        TenkeyCheck();
    }
    public void OnTenkey05() {
        AudioController.Play("Tenkey");
        if (!is05) {
            pushs[4].SetActive(true);
            is05 = true;
        } else {
            pushs[4].SetActive(false);
            is05 = false;
        }
        TenkeyCheck();
    }
    public void OnTenkey06() {
        AudioController.Play("Tenkey");
        if (!is06) {
            pushs[5].SetActive(true);
            is06 = true;
        } else {
            pushs[5].SetActive(false);
            is06 = false;
        }
        TenkeyCheck();
    }
    public void OnTenkey07() {
        AudioController.Play("Tenkey");
        if (!is07) {
            pushs[6].SetActive(true);
            is07 = true;
        } else {
            pushs[6].SetActive(false);
            is07 = false;
        }
        TenkeyCheck();
    }
    public void OnTenkey08() {
        AudioController.Play("Tenkey");
        if (!is08) {
            pushs[7].SetActive(true);
            is08 = true;
        } else {
            pushs[7].SetActive(false);
            is08 = false;
        }
        TenkeyCheck();
    }
    public void OnTenkey09() {
        AudioController.Play("Tenkey");
        if (!is09) {
            pushs[8].SetActive(true);
            is09 = true;
        } else {
            pushs[8].SetActive(false);
            is09 = false;
        }
        TenkeyCheck();
    }

    private void TenkeyCheck() {
        // For example, with eight flags on, pressing the remaining off button clears. Pressing an
        // already lit button instead turns it off, and the check fails.
        if (is01 && is02 && is03 && is04 && is05 && is06 && is07 && is08 && is09) {
            AudioController.Play("Clear");
            Singleton<BaseGameManager>.Instance.ReceiveResult();
        }
    }

}
