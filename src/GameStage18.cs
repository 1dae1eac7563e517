/*
 * Runs a single-room puzzle stage. IInit sets up room 03, caches its background and close-up
 * objects, hooks the clear door's callback and attaches dialogue to the close-ups. The public
 * handlers then move the puzzle forward through Session flags. The fitting and rod combine in
 * either order into a pickaxe. The pickaxe opens the hole and crushes the bag, and the crushed bag
 * used on bg_chalice's close-up sets IsCleared, which unlocks the clear door. Timed steps lock
 * input with EventLock and unlock it when their coroutine ends.
 */
using System.Collections;
using EscapeSystem;
using UnityEngine;

public class GameStage18 : BaseGameManager
{
    /// <summary>
    /// Looked up in IInit from the room group IInit activates. OnClack swaps the hole pair, and
    /// each item object is hidden once picked up.
    /// </summary>
    IObjEvent bg_holebefore;
    IObjEvent bg_holeafter;
    IObjEvent bg_rod;
    IObjEvent bg_fitting;
    IObjEvent bg_itembag;
    IObjEvent bg_chalice;
    IObjEvent bg_clearmask;
    IObjEvent bg_clearlamp;

    /// <summary>
    /// Close-up objects that OnUpBag and OnUpChalice switch on, and that BagBar and IBagChange
    /// animate.
    /// </summary>
    IObjEvent up_bagafter;
    IObjEvent up_bagbar;
    IObjEvent up_chalicebag;

    /// <summary>
    /// Animator of the clear door. IInit registers DoorFinished on its AddEventDelegate, which is
    /// the only path in this class to ClearMove.
    /// </summary>
    Animator cleardoor;
    /// <summary>
    /// Not read or written anywhere.
    /// </summary>
    bool ispush = false;

    override protected IEnumerator IInit()
    {
        // Waits for the base routine to finish before configuring the room and looking up objects.
        yield return StartCoroutine(base.IInit());

        GetUIManager.GetMap.MapChange(6);
        GetUIManager.ToolBar.MovedLocation("部屋03");
        GetBgObj.ActiveStage("部屋03", "単独部屋03");
        // Back and side arrows are switched off for this single room. IFadeEnd reapplies the same
        // three calls.
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
        bg_holebefore = GetBgObj.GetBgObjEvent("単独部屋03", "穴前St18");
        bg_holeafter = GetBgObj.GetBgObjEvent("単独部屋03", "穴後St18");
        bg_rod = GetBgObj.GetBgObjEvent("単独部屋03", "アイテム棒St18");
        bg_fitting = GetBgObj.GetBgObjEvent("単独部屋03", "アイテム先St18");
        bg_itembag = GetBgObj.GetBgObjEvent("単独部屋03", "アイテム袋St18");
        bg_chalice = GetBgObj.GetBgObjEvent("単独部屋03", "瓶St18");
        bg_clearmask = GetBgObj.GetBgObjEvent("単独部屋03", "クリアドアマスク");
        bg_clearlamp = GetBgObj.GetBgObjEvent("単独部屋03", "クリアランプ");

        up_bagafter = GetUpScreen.GetUpObjEvent("アイテム袋St18", "アイテム袋潰した後");
        up_bagbar = GetUpScreen.GetUpObjEvent("アイテム袋St18", "棒St18");
        up_chalicebag = GetUpScreen.GetUpObjEvent("瓶St18", "オイル入れ");

        // DoorFinished is handed to the door's AddEventDelegate, and ClearDoorDown plays this
        // Animator's move state.
        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋03", "クリアドア");
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);

        SetSerif();
    }

    protected override IEnumerator IFadeEnd()
    {
        yield return StartCoroutine(base.IFadeEnd());

        // Reapplies the arrow states from IInit after the base fade-end routine has run.
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
    }

    /// <summary>
    /// Empty override, so the base implementation does not run for this stage. The exit here is the
    /// clear door handled by OnClearDoor.
    /// </summary>
    protected override void EscapeDoorOpen(bool isfirst = true)
    {
    }

    void ClearDoorDown()
    {
        // Input stays locked for the rest of the door sequence: no EventLock(false) follows in
        // ClearDoorDown, DoorFinished or ClearMove.
        EventLock(true);
        bg_clearlamp.IsActive = true;
        cleardoor.Play("move");
    }

    void DoorFinished()
    {
        StartCoroutine(ClearMove());
    }

    IEnumerator ClearMove()
    {
        // Pauses 0.5 s after the door callback, then fades with both durations at 1.0. Inside the
        // fade it hides the ad banner when an AdManager instance exists and starts the stage-clear
        // event.
        yield return CoroutineCommon.Wait(0.5f);

        yield return CameraFade.Trans(1.0f, 1.0f, () =>
        {
            if (Singleton<AdManager>.Instance != null)
            {
                Singleton<AdManager>.Instance.BannerHide(string.Empty);
            }

            GetUIManager.GetStageClear.EventStart();
        });
    }

    /// <summary>
    /// Attaches a TextWindowShow call to each close-up so the line appears every time that close-up
    /// opens.
    /// </summary>
    void SetSerif()
    {
        var knife = GetUpScreen.GetUpObj("アイテム三日月St18");
        knife.AddShowEvent(() => {
            TextWindowShow("ステージ18", "刃");
        });

        var rod = GetUpScreen.GetUpObj("アイテムロッドSt18");
        rod.AddShowEvent(() => {
            TextWindowShow("ステージ18", "棒");
        });

        var bag = GetUpScreen.GetUpObj("アイテム袋St18");
        bag.AddShowEvent(() => {
            TextWindowShow("ステージ18", "袋");
        });
        var bagopen = GetUpScreen.GetUpObj("アイテム袋開けSt18");
        bagopen.AddShowEvent(() => {
            TextWindowShow("ステージ18", "袋_中身");
        });
        var bagbreak = GetUpScreen.GetUpObj("アイテム袋オイル漏れSt18");
        bagbreak.AddShowEvent(() => {
            TextWindowShow("ステージ18", "潰れた中身");
        });

        var pedestal = GetUpScreen.GetUpObj("瓶St18");
        pedestal.AddShowEvent(() => {
            TextWindowShow("ステージ18", "台座");
        });

        // The knife close-up from the previous stage uses the stage-19 text key, the same call
        // GameStage19 registers.
        var preknife = GetUpScreen.GetUpObj("ナイフSt17");
        preknife.AddShowEvent(() => {
            TextWindowShow("ステージ19", "刃こぼれナイフ");
        });
    }

    //刃こぼれナイフ
    public void OnKnife()
    {
        GetUpScreen.Show("ナイフSt17");
    }
    //刃
    public void OnFitting()
    {
        // Grants the item, opens its close-up and hides the background pickup so it cannot be
        // collected twice.
        GetItem.ItemGet("item_18_fittings", "アイテム三日月St18");
        GetUpScreen.Show("アイテム三日月St18");
        bg_fitting.IsActive = false;
    }
    //棒
    public void OnRod()
    {
        // Same pickup pattern as OnFitting.
        GetItem.ItemGet("item_18_rod", "アイテムロッドSt18");
        GetUpScreen.Show("アイテムロッドSt18");
        bg_rod.IsActive = false;
    }

    public void OnUpFitting()
    {
        // Combining works from either close-up: this one needs the rod and OnUpRod needs the
        // fitting. Both consume the two parts and grant the pickaxe. The Session key checked is
        // the name passed as ItemGet's second argument.
        if (Session.GetBoolean("アイテムロッドSt18"))
        {
            GetItem.ItemUsed("アイテム三日月St18");
            GetItem.ItemUsed("アイテムロッドSt18");
            GetItem.ItemGet("item_18_pickaxe", "アイテムつるはしSt18");
            GetUpScreen.SelectShow("アイテムつるはしSt18");
            GetUpScreen.Show("アイテムつるはしSt18");
        }
    }

    //つるはし
    public void OnUpRod()
    {
        // Mirror of OnUpFitting with the checked item swapped.
        if (Session.GetBoolean("アイテム三日月St18"))
        {
            GetItem.ItemUsed("アイテム三日月St18");
            GetItem.ItemUsed("アイテムロッドSt18");
            GetItem.ItemGet("item_18_pickaxe", "アイテムつるはしSt18");
            GetUpScreen.SelectShow("アイテムつるはしSt18");
            GetUpScreen.Show("アイテムつるはしSt18");
        }
    }

    public void OnClack()
    {
        // Needs the pickaxe but does not consume it, unlike OnUpBag. Swaps the closed hole for the
        // opened one and records that in Session.
        if (Session.GetBoolean("アイテムつるはしSt18"))
        {
            bg_holebefore.IsActive = false;
            bg_holeafter.IsActive = true;
            AudioController.Play("ice_ax");
            Session.SetBoolean("穴開いた", true);
        }
    }

    //袋
    public void OnItemBag()
    {
        // Same pickup pattern as OnFitting and OnRod.
        GetItem.ItemGet("item_15_18_bag", "アイテム袋St18");
        GetUpScreen.Show("アイテム袋St18");
        bg_itembag.IsActive = false;
    }

    public void OnUpBag()
    {
        // Three outcomes. Once crushed, it shows the leaking view. Otherwise, holding the pickaxe
        // consumes it and reveals up_bagbar for BagBar. Without the pickaxe, it shows the opened
        // bag.
        if (!Session.GetBoolean("すりつぶした"))
        {
            if (Session.GetBoolean("アイテムつるはしSt18"))
            {
                GetItem.ItemUsed("アイテムつるはしSt18");
                up_bagbar.IsActive = true;
            }
            else
            {
                GetUpScreen.Show("アイテム袋開けSt18");
            }
        }
        else
        {
            GetUpScreen.Show("アイテム袋オイル漏れSt18");
        }
    }

    /// <summary>
    /// Locks input, slides the bar with its tween and starts IBagChange, which unlocks about 2.4 s
    /// later.
    /// </summary>
    public void BagBar()
    {
        EventLock(true);
        up_bagbar.GetObjComponent<TweenPosition>().PlayForward();
        AudioController.Play("actual_ulcer");
        StartCoroutine(IBagChange());
    }

    IEnumerator IBagChange()
    {
        // The bar slide gets 1.2 s, then the crushed-bag image fades in over another 1.2 s before
        // the bar is hidden. The crushed flag is set only at the end, and both OnUpBag and
        // OnUpChalice read it.
        yield return CoroutineCommon.Wait(1.2f);
        up_bagafter.GetObjComponent<TweenAlpha>().PlayForward();
        yield return CoroutineCommon.Wait(1.2f);
        up_bagbar.IsActive = false;
        Session.SetBoolean("すりつぶした", true);
        EventLock(false);
    }

    //瓶
    public void OnChalice()
    {
        GetUpScreen.Show("瓶St18");
    }

    public void OnUpChalice()
    {
        // Needs the crushed flag from IBagChange and the bag still held. The bag is consumed and
        // up_chalicebag is shown.
        if (Session.GetBoolean("すりつぶした") && Session.GetBoolean("アイテム袋St18"))
        {
            GetItem.ItemUsed("アイテム袋St18");
            up_chalicebag.IsActive = true;
        }
    }

    /// <summary>
    /// Locks input until IChaliceDown finishes, about 3.3 s later.
    /// </summary>
    public void OilAfter()
    {
        EventLock(true);
        StartCoroutine(IChaliceDown());
        
    }

    IEnumerator IChaliceDown()
    {
        // After 0.8 s, all close-ups and the text window close so the background chalice animation
        // is visible. 2.5 s later, IsCleared is set and the clear mask shown.
        yield return CoroutineCommon.Wait(0.8f);
        GetUpScreen.AllClose(false);
        GetUIManager.GetTextWindow.OnClose();
        bg_chalice.GetObjComponent<Animator>().Play("move");
        yield return CoroutineCommon.Wait(2.5f);
        IsCleared = true;
        bg_clearmask.IsActive = true;
        EventLock(false);
    }

    //クリアドア
    public void OnClearDoor()
    {
        // Until IChaliceDown sets IsCleared, tapping the door does nothing.
        if (IsCleared) ClearDoorDown();
    }

    //ドア
    public void OnRoom02Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(1));
    }

    //ドア
    public void OnRoom03Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(2));
    }

    /// <summary>
    /// Fades over 0.4 s and switches rooms inside the fade callback. Value 1 goes to room 02 with
    /// all arrows given true as the second argument; value 2 returns to room 03 with IInit's
    /// settings. Any other value changes nothing but still unlocks input.
    /// </summary>
    IEnumerator IMoveFade(int stagenum)
    {
        yield return CameraFade.Trans(0.4f, () =>
        {
            if (stagenum == 1)
            {
                GetUIManager.GetMap.MapChange(4);
                GetBgObj.ActiveStage("部屋02", "中央部屋02");
                GetUIManager.ToolBar.MovedLocation("部屋02");
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (stagenum == 2)
            {
                GetUIManager.GetMap.MapChange(6);
                GetBgObj.ActiveStage("部屋03", "単独部屋03");
                GetUIManager.ToolBar.MovedLocation("部屋03");
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
        });
        // Runs only after the fade coroutine returns, so the toolbar stays locked through the
        // whole transition.
        EventLock(UI.ToolBarType.All, false);
    }
}
