/*
 * Four-dial combination lock. Each dial advances one index per press and wraps to 0 after the last
 * entry of its text list. A press hides the current plain and pushed text and shows the pushed
 * text for the new index. The release shows the plain text and checks all four positions. The
 * targets 1, 4, 8 and 2 mean the text lists need at least 2, 5, 9 and 3 entries for a clear to be
 * reachable.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CottageTenkeySt24 : MonoBehaviour {

    [SerializeField]
    private List<GameObject> tenkey01text = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey02text = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey03text = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey04text = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey01pushtext = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey02pushtext = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey03pushtext = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey04pushtext = new List<GameObject>();

    /// <summary>
    /// Dial positions, starting at 0. Each stays in the range 0 to Count-1 of its own text list.
    /// </summary>
    private int tenkey01cnt;
    private int tenkey02cnt;
    private int tenkey03cnt;
    private int tenkey04cnt;

    public void OnTenkey01() {
        AudioController.Play("Tenkey");
        tenkey01text[tenkey01cnt].SetActive(false);
        tenkey01pushtext[tenkey01cnt].SetActive(false);
        tenkey01cnt++;
        // The wrap uses the text list's count, so the matching pushtext list must be at least as
        // long. With 3 texts, index 2 steps to 3 and wraps to 0.
        if (tenkey01cnt >= tenkey01text.Count)
            tenkey01cnt = 0;
        tenkey01pushtext[tenkey01cnt].SetActive(true);
    }
    public void Release01() {
        // Shown on release, so the pushed look lasts only while the button is held.
        tenkey01text[tenkey01cnt].SetActive(true);
        TenkeyCheck();
    }
    public void OnTenkey02() {
        AudioController.Play("Tenkey");
        tenkey02text[tenkey02cnt].SetActive(false);
        tenkey02pushtext[tenkey02cnt].SetActive(false);
        tenkey02cnt++;
        if (tenkey02cnt >= tenkey02text.Count)
            tenkey02cnt = 0;
        tenkey02pushtext[tenkey02cnt].SetActive(true);
    }
    public void Release02() {
        tenkey02text[tenkey02cnt].SetActive(true);
        TenkeyCheck();
    }
    public void OnTenkey03() {
        AudioController.Play("Tenkey");
        tenkey03text[tenkey03cnt].SetActive(false);
        tenkey03pushtext[tenkey03cnt].SetActive(false);
        tenkey03cnt++;
        if (tenkey03cnt >= tenkey03text.Count)
            tenkey03cnt = 0;
        tenkey03pushtext[tenkey03cnt].SetActive(true);
    }
    public void Release03() {
        tenkey03text[tenkey03cnt].SetActive(true);
        TenkeyCheck();
    }
    public void OnTenkey04() {
        AudioController.Play("Tenkey");
        tenkey04text[tenkey04cnt].SetActive(false);
        tenkey04pushtext[tenkey04cnt].SetActive(false);
        tenkey04cnt++;
        if (tenkey04cnt >= tenkey04text.Count)
            tenkey04cnt = 0;
        tenkey04pushtext[tenkey04cnt].SetActive(true);
    }
    public void Release04() {
        tenkey04text[tenkey04cnt].SetActive(true);
        TenkeyCheck();
    }

    private void TenkeyCheck() {
        // From the start, this needs 1, 4, 8 and 2 presses on dials 1 to 4, plus any number of
        // full turns on each dial.
        if (tenkey01cnt == 1 && tenkey02cnt == 4 && tenkey03cnt == 8 && tenkey04cnt == 2) {
            AudioController.Play("Clear");
            Singleton<BaseGameManager>.Instance.ReceiveResult();
        }
    }

}
