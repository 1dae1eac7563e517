/*
 * Reads a seven-digit code from a nine-key keypad. Each OnTenkey call plays the key sound, shows
 * that key's pressed object, writes its digit into keys at tenkeycnt and advances the count. The
 * matching Release call hides the pressed object and runs TenkeyCheck. After the seventh digit the
 * entry is compared with 4123658: a match plays Clear and calls ReceiveResult, while a mismatch
 * plays Error and shows the error object for half a second with the toolbar locked. Either way the
 * count returns to 0, so the next entry starts over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UI;
using EscapeSystem;

public class CottageTenkeySt13 : MonoBehaviour {

    /// <summary>
    /// Pressed objects for keys 1 to 9, at indices 0 to 8.
    /// </summary>
    [SerializeField]
    private List<GameObject> pushs = new List<GameObject>();

    [SerializeField]
    private GameObject error;

    /// <summary>
    /// The entered digits as strings, with tenkeycnt as the next slot to write. The check resets
    /// the count at 7, so it stays within the seven slots as long as each press is followed by its
    /// release.
    /// </summary>
    string[] keys = new string[7];
    private int tenkeycnt;

    /// <summary>
    /// 1を押下
    /// </summary>
    public void OnTenkey01()
    {
        AudioController.Play("Tenkey");
        pushs[0].SetActive(true);
        keys[tenkeycnt] = "1";
        tenkeycnt++;
    }

    public void ReleaseTenkey01()
    {
        pushs[0].SetActive(false);
        TenkeyCheck();
    }

    /// <summary>
    /// 2を押下
    /// </summary>
    public void OnTenkey02()
    {
        AudioController.Play("Tenkey");
        pushs[1].SetActive(true);
        keys[tenkeycnt] = "2";
        tenkeycnt++;
    }

    public void ReleaseTenkey02()
    {
        pushs[1].SetActive(false);
        TenkeyCheck();
    }

    /// <summary>
    /// 3を押下
    /// </summary>
    public void OnTenkey03()
    {
        AudioController.Play("Tenkey");
        pushs[2].SetActive(true);
        keys[tenkeycnt] = "3";
        tenkeycnt++;
    }

    public void ReleaseTenkey03()
    {
        pushs[2].SetActive(false);
        TenkeyCheck();
    }

    /// <summary>
    /// 4を押下
    /// </summary>
    public void OnTenkey04()
    {
        AudioController.Play("Tenkey");
        pushs[3].SetActive(true);
        keys[tenkeycnt] = "4";
        tenkeycnt++;
    }

    public void ReleaseTenkey04()
    {
        pushs[3].SetActive(false);
        TenkeyCheck();
    }

    /// <summary>
    /// 5を押下
    /// </summary>
    public void OnTenkey05()
    {
        AudioController.Play("Tenkey");
        pushs[4].SetActive(true);
        keys[tenkeycnt] = "5";
        tenkeycnt++;
    }

    public void ReleaseTenkey05()
    {
        pushs[4].SetActive(false);
        TenkeyCheck();
    }

    /// <summary>
    /// 6を押下
    /// </summary>
    public void OnTenkey06()
    {
        AudioController.Play("Tenkey");
        pushs[5].SetActive(true);
        keys[tenkeycnt] = "6";
        tenkeycnt++;
    }

    public void ReleaseTenkey06()
    {
        pushs[5].SetActive(false);
        TenkeyCheck();
    }

    /// <summary>
    /// 7を押下
    /// </summary>
    public void OnTenkey07()
    {
        AudioController.Play("Tenkey");
        pushs[6].SetActive(true);
        keys[tenkeycnt] = "7";
        tenkeycnt++;
    }

    public void ReleaseTenkey07()
    {
        pushs[6].SetActive(false);
        TenkeyCheck();
    }

    /// <summary>
    /// 8を押下
    /// </summary>
    public void OnTenkey08()
    {
        AudioController.Play("Tenkey");
        pushs[7].SetActive(true);
        keys[tenkeycnt] = "8";
        tenkeycnt++;
    }

    public void ReleaseTenkey08()
    {
        pushs[7].SetActive(false);
        TenkeyCheck();
    }

    /// <summary>
    /// 9を押下
    /// </summary>
    public void OnTenkey09()
    {
        AudioController.Play("Tenkey");
        pushs[8].SetActive(true);
        keys[tenkeycnt] = "9";
        tenkeycnt++;
    }

    public void ReleaseTenkey09()
    {
        pushs[8].SetActive(false);
        TenkeyCheck();
    }

    private void TenkeyCheck()
    {
        // Checks only once seven digits are in. Pressing 4, 1, 2, 3, 6, 5, 8 fills keys[0] to
        // keys[6], and the seventh release matches.
        if(tenkeycnt >= 7)
        {
            if(keys[0] == "4" &&
                keys[1] == "1" &&
                keys[2] == "2" && 
                keys[3] == "3" && 
                keys[4] == "6" && 
                keys[5] == "5" && 
                keys[6] == "8")
            {
                AudioController.Play("Clear");
                // On success the count restarts too; the keys are not cleared.
                tenkeycnt = 0;
                Singleton<BaseGameManager>.Instance.ReceiveResult();
            }else
            {
                AudioController.Play("Error");
                // Resetting here makes the next press write keys[0] again; the old digits stay
                // until they are overwritten.
                tenkeycnt = 0;
                Singleton<BaseGameManager>.Instance.EventLock(ToolBarType.All, true);
                error.SetActive(true);
                StartCoroutine(IError());
            }
        }

    }

    /// <summary>
    /// After 0.5 seconds, hides the error object and unlocks the toolbar; the entered digits are
    /// not cleared.
    /// </summary>
    private IEnumerator IError() {
        yield return new WaitForSeconds(0.5f);
        error.SetActive(false);
        Singleton<BaseGameManager>.Instance.EventLock(ToolBarType.All, false); 
    }

}
