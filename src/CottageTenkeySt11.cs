/*
 * Drives four dials, each stepping through its own list of digit objects. An OnTenkey call hides
 * the dial's current plain and pressed objects, advances its index (wrapping to 0 at the end of
 * the plain list) and shows the pressed object for the new index. The matching Release call then
 * shows the plain object and runs TenkeyCheck. The puzzle is solved when the four indices are 9,
 * 2, 5 and 1, which plays the Clear sound and calls ReceiveResult.
 */
using UnityEngine;
using System.Collections.Generic;
using EscapeSystem;

public class CottageTenkeySt11 : MonoBehaviour {
    [SerializeField]
    private List<GameObject> tenkey01text = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey02text = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey03text = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey04text = new List<GameObject>();

    /// <summary>
    /// Pressed-state objects, indexed by the same counter as the plain lists. Each must be at least
    /// as long as its plain list, because the plain list's count sets the wrap.
    /// </summary>
    [SerializeField]
    private List<GameObject> tenkey01pushtext = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey02pushtext = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey03pushtext = new List<GameObject>();
    [SerializeField]
    private List<GameObject> tenkey04pushtext = new List<GameObject>();

    /// <summary>
    /// Index of the object each dial shows, starting at 0; this is the value TenkeyCheck compares.
    /// </summary>
    private int tenkey01cnt;
    private int tenkey02cnt;
    private int tenkey03cnt;
    private int tenkey04cnt;
    /// <summary>
    /// テンキー01クリック
    /// </summary>
    public void OnTenkey01()
    {
        AudioController.Play("Tenkey");
        tenkey01text[tenkey01cnt].SetActive(false);
        tenkey01pushtext[tenkey01cnt].SetActive(false);
        tenkey01cnt++;
        // With ten entries, index 9 steps to 10 and wraps to 0.
        if (tenkey01cnt >= tenkey01text.Count)
        {
            tenkey01cnt = 0;
        }
        tenkey01pushtext[tenkey01cnt].SetActive(true);
    }

    public void Release01()
    {
        tenkey01text[tenkey01cnt].SetActive(true);
        TenkeyCheck();
    }

    /// <summary>
    /// テンキー02クリック
    /// </summary>
    public void OnTenkey02()
    {
        AudioController.Play("Tenkey");
        tenkey02text[tenkey02cnt].SetActive(false);
        tenkey02pushtext[tenkey02cnt].SetActive(false);
        tenkey02cnt++;
        if (tenkey02cnt >= tenkey02text.Count)
        {
            tenkey02cnt = 0;
        }
        tenkey02pushtext[tenkey02cnt].SetActive(true);
    }

    public void Release02()
    {
        tenkey02text[tenkey02cnt].SetActive(true);
        TenkeyCheck();
    }

    /// <summary>
    /// テンキー03クリック
    /// </summary>
    public void OnTenkey03()
    {
        AudioController.Play("Tenkey");
        tenkey03text[tenkey03cnt].SetActive(false);
        tenkey03pushtext[tenkey03cnt].SetActive(false);
        tenkey03cnt++;
        if (tenkey03cnt >= tenkey03text.Count)
        {
            tenkey03cnt = 0;
        }
        tenkey03pushtext[tenkey03cnt].SetActive(true);
    }

    public void Release03()
    {
        tenkey03text[tenkey03cnt].SetActive(true);
        TenkeyCheck();
    }

    /// <summary>
    /// テンキー04クリック
    /// </summary>
    public void OnTenkey04()
    {
        AudioController.Play("Tenkey");
        tenkey04text[tenkey04cnt].SetActive(false);
        tenkey04pushtext[tenkey04cnt].SetActive(false);
        tenkey04cnt++;
        if (tenkey04cnt >= tenkey04text.Count)
        {
            tenkey04cnt = 0;
        }
        tenkey04pushtext[tenkey04cnt].SetActive(true);
    }

    public void Release04()
    {
        tenkey04text[tenkey04cnt].SetActive(true);
        TenkeyCheck();
    }

    private void TenkeyCheck()
    {
        // The check compares indices, not what the objects display. It runs on every release, so
        // reaching 9, 2, 5, 1 by any sequence of presses solves it.
        if(tenkey01cnt == 9 &&
            tenkey02cnt == 2 &&
            tenkey03cnt == 5 &&
            tenkey04cnt == 1){
            AudioController.Play("Clear");
            Singleton<BaseGameManager>.Instance.ReceiveResult();
        }
    }
}
