/*
 * Each dial advances one index per press and wraps to 0 after the last entry of its text list. A
 * press hides the current plain and pushed text, advances, and shows the pushed text for the new
 * index. The release shows the plain text for that index and runs the check. The puzzle clears
 * only at a release where all three counters sit at their target values.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Three dials that cycle through text objects. The code is dial indexes 8, 4 and 6, so the text
/// lists need at least 9, 5 and 7 entries for a clear to be reachable.
/// </summary>
public class CottageTenkeySt23 : MonoBehaviour {

    [SerializeField]
    private List<GameObject> tenkey01text = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey02text = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey03text = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey01pushtext = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey02pushtext = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey03pushtext = new List<GameObject>();

    /// <summary>
    /// Dial positions, starting at 0. Each stays in the range 0 to Count-1 of its own text list.
    /// </summary>
    private int tenkey01cnt;
    private int tenkey02cnt;
    private int tenkey03cnt;

    public void OnTenkey01() {
        AudioController.Play("Tenkey");
        tenkey01text[tenkey01cnt].SetActive(false);
        tenkey01pushtext[tenkey01cnt].SetActive(false);
        tenkey01cnt++;
        // The wrap uses the text list's count, so the matching pushtext list must be at least as
        // long. With 9 texts, index 8 steps to 9 and wraps to 0.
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

    private void TenkeyCheck() {
        // From the start, reaching this takes 8, 4 and 6 presses on dials 1 to 3, plus any number
        // of full turns on each dial.
        if (tenkey01cnt == 8 && tenkey02cnt == 4 && tenkey03cnt == 6) {
            AudioController.Play("Clear");
            Singleton<BaseGameManager>.Instance.ReceiveResult();
        }
    }

}
