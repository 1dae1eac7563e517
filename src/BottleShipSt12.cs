/*
 * Runs a four-slot flag puzzle. Each OnFlag method fills its slot with the first flag item the
 * session reports as held, testing blue (青), green (緑), red (赤) and yellow (黄) in that order.
 * Placing a flag calls ItemUsed with that flag's key, shows the matching object in the slot's
 * list, records the colour, adds one to a shared count and calls FlagCheck. Once all four slots
 * are filled, FlagCheck compares the colours with a fixed answer and either calls ReceiveResult or
 * starts IError. IError runs with the toolbar locked, returns all four flags and empties every
 * slot so the puzzle can be tried again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EscapeSystem;
using UI;

public class BottleShipSt12 : MonoBehaviour {
    /// <summary>
    /// True once the slot holds a flag. While it is true, the slot's OnFlag method returns without
    /// doing anything until IError sets it back to false.
    /// </summary>
    bool isflag01 = false;
    bool isflag02 = false;
    bool isflag03 = false;
    bool isflag04 = false;

    /// <summary>
    /// Each slot list holds one object per colour, indexed 0 blue, 1 green, 2 red and 3 yellow to
    /// match the OnFlag branches. IError walks all four lists using flag01.Count, so none of them
    /// may be shorter than flag01.
    /// </summary>
    [SerializeField]
    private List<GameObject> flag01 = new List<GameObject>();
    [SerializeField]
    private List<GameObject> flag02 = new List<GameObject>();
    [SerializeField]
    private List<GameObject> flag03 = new List<GameObject>();
    [SerializeField]
    private List<GameObject> flag04 = new List<GameObject>();

    /// <summary>
    /// Shown for half a second after a wrong arrangement, while the toolbar is locked.
    /// </summary>
    [SerializeField]
    private GameObject error;

    /// <summary>
    /// Colour recorded for each slot and read only by FlagCheck. Values from a failed round stay
    /// behind, but each is overwritten before the count can reach four again.
    /// </summary>
    private string flag01char;
    private string flag02char;
    private string flag03char;
    private string flag04char;
    /// <summary>
    /// Number of filled slots. Each slot adds one at most once per round, so the count reaches 4
    /// only when all four are filled; IError sets it back to 0.
    /// </summary>
    private int flagcnt;

    /// <summary>
    /// フラグ01
    /// </summary>
    public void OnFlag01()
    {
        // If the session reports none of the four flags as held, no branch runs and the slot stays
        // empty.
        if (!isflag01)
        {
            // When several flags are held, the branch order decides which one goes in: blue over
            // green, green over red, red over yellow.
            if (Session.GetBoolean("青旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("青旗St12");
                flag01[0].SetActive(true);
                isflag01 = true;
                flagcnt++;
                flag01char = "青";
                // FlagCheck runs after every placement but acts only on the fourth.
                FlagCheck();
            }
            else if (Session.GetBoolean("緑旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("緑旗St12");
                flag01[1].SetActive(true);
                isflag01 = true;
                flagcnt++;
                flag01char = "緑";
                FlagCheck();
            }
            else if (Session.GetBoolean("赤旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("赤旗St12");
                flag01[2].SetActive(true);
                isflag01 = true;
                flagcnt++;
                flag01char = "赤";
                FlagCheck();
            }
            else if (Session.GetBoolean("黄旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("黄旗St12");
                flag01[3].SetActive(true);
                isflag01 = true;
                flagcnt++;
                flag01char = "黄";
                FlagCheck();
            }
        }
    }

    /// <summary>
    /// フラグ02
    /// </summary>
    public void OnFlag02()
    {
        // Same selection as OnFlag01, writing to slot 2's list, flag and colour.
        if (!isflag02)
        {
            if (Session.GetBoolean("青旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("青旗St12");
                flag02[0].SetActive(true);
                isflag02 = true;
                flagcnt++;
                flag02char = "青";
                FlagCheck();
            }
            else if (Session.GetBoolean("緑旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("緑旗St12");
                flag02[1].SetActive(true);
                isflag02 = true;
                flagcnt++;
                flag02char = "緑";
                FlagCheck();
            }
            else if (Session.GetBoolean("赤旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("赤旗St12");
                flag02[2].SetActive(true);
                isflag02 = true;
                flagcnt++;
                flag02char = "赤";
                FlagCheck();
            }
            else if (Session.GetBoolean("黄旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("黄旗St12");
                flag02[3].SetActive(true);
                isflag02 = true;
                flagcnt++;
                flag02char = "黄";
                FlagCheck();
            }
        }
    }

    /// <summary>
    /// フラグ03
    /// </summary>
    public void OnFlag03()
    {
        // Same selection as OnFlag01, for slot 3.
        if (!isflag03)
        {
            if (Session.GetBoolean("青旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("青旗St12");
                flag03[0].SetActive(true);
                isflag03 = true;
                flagcnt++;
                flag03char = "青";
                FlagCheck();
            }
            else if (Session.GetBoolean("緑旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("緑旗St12");
                flag03[1].SetActive(true);
                isflag03 = true;
                flagcnt++;
                flag03char = "緑";
                FlagCheck();
            }
            else if (Session.GetBoolean("赤旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("赤旗St12");
                flag03[2].SetActive(true);
                isflag03 = true;
                flagcnt++;
                flag03char = "赤";
                FlagCheck();
            }
            else if (Session.GetBoolean("黄旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("黄旗St12");
                flag03[3].SetActive(true);
                isflag03 = true;
                flagcnt++;
                flag03char = "黄";
                FlagCheck();
            }
        }
    }

    /// <summary>
    /// フラグ04
    /// </summary>
    public void OnFlag04()
    {
        // Same selection as OnFlag01, for slot 4.
        if (!isflag04)
        {
            if (Session.GetBoolean("青旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("青旗St12");
                flag04[0].SetActive(true);
                isflag04 = true;
                flagcnt++;
                flag04char = "青";
                FlagCheck();
            }
            else if (Session.GetBoolean("緑旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("緑旗St12");
                flag04[1].SetActive(true);
                isflag04 = true;
                flagcnt++;
                flag04char = "緑";
                FlagCheck();
            }
            else if (Session.GetBoolean("赤旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("赤旗St12");
                flag04[2].SetActive(true);
                isflag04 = true;
                flagcnt++;
                flag04char = "赤";
                FlagCheck();
            }
            else if (Session.GetBoolean("黄旗St12", false))
            {
                Singleton<BaseGameManager>.Instance.GetItem.ItemUsed("黄旗St12");
                flag04[3].SetActive(true);
                isflag04 = true;
                flagcnt++;
                flag04char = "黄";
                FlagCheck();
            }
        }
    }

    private void FlagCheck()
    {
        if (flagcnt >= 4)
        {
            // The answer is green, blue, yellow, red for slots 1 to 4. For example, blue in slot 1
            // leaves flag01char as 青, so the fourth placement takes the else branch.
            if (flag01char == "緑" &&
                flag02char == "青" &&
                flag03char == "黄" &&
                flag04char == "赤"
                )
            {
                // On success the slot state is kept, so every slot stays filled and later OnFlag
                // calls are ignored.
                Singleton<BaseGameManager>.Instance.ReceiveResult();
            }
            else {
                error.SetActive(true);
                // The whole toolbar stays locked until the last step of IError.
                Singleton<BaseGameManager>.Instance.EventLock(ToolBarType.All, true);
                StartCoroutine(IError());
            }
        }
    }

    private IEnumerator IError()
    {
        yield return new WaitForSeconds(0.5f);
        error.SetActive(false);
        // Returns all four flags under the same keys the OnFlag methods test, whichever slots they
        // were in.
        Singleton<BaseGameManager>.Instance.GetItem.ItemGet("item_Flags_Blue", "青旗St12", false);
        Singleton<BaseGameManager>.Instance.GetItem.ItemGet("item_Flags_Green", "緑旗St12",false);
        Singleton<BaseGameManager>.Instance.GetItem.ItemGet("item_Flags_Red", "赤旗St12",false);
        Singleton<BaseGameManager>.Instance.GetItem.ItemGet("item_Flags_Yellow", "黄旗St12",false);
        isflag01 = false;
        isflag02 = false;
        isflag03 = false;
        isflag04 = false;
        flagcnt = 0;
        // Hides every colour object in every slot, indexing all four lists by flag01's count.
        for (int i = 0; i < flag01.Count; i++)
        {
            flag01[i].SetActive(false);
            flag02[i].SetActive(false);
            flag03[i].SetActive(false);
            flag04[i].SetActive(false);
        }
        // Unlocking comes last, after the flags, count and visuals are reset.
        Singleton<BaseGameManager>.Instance.EventLock(ToolBarType.All, false);
    }
}
