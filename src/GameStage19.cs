/*
 * Runs a single-room stage built around a keypad box. IInit sets up room 04, caches objects, hooks
 * the clear door's callback and registers TenkeyCheck with the keypad component. Turning the camel
 * neck makes the wall picture tappable. Entering the sequence held in answers sets a Session flag
 * and plays IBoxOpen, which slides out the key. Using the key on the clear door plays the door
 * animation, and DoorFinished then fades into the stage-clear screen.
 */
using System.Collections.Generic;
using System.Collections;
using EscapeSystem;
using UnityEngine;

public class GameStage19 : BaseGameManager
{
    /// <summary>
    /// bg_wallpic and bg_camelneck come from a different background group than the room IInit
    /// activates. OnUpCamel and ICamelNeckDown animate and enable them.
    /// </summary>
    IObjEvent bg_wallpic;
    IObjEvent bg_camelneck;
    IObjEvent bg_clearlamp;

    IObjEvent up_itemkey;
    IObjEvent up_camelneck;

    Animator cleardoor;

    /// <summary>
    /// Expected keypad input, fixed in the constructor. TenkeyCheck compares each submitted list
    /// against it.
    /// </summary>
    private List<int> answers;

    public GameStage19()
    {
        answers = new List<int>() { 1, 5, 8 };
    }

    override protected IEnumerator IInit()
    {
        yield return StartCoroutine(base.IInit());

        GetUIManager.GetMap.MapChange(7);
        GetUIManager.ToolBar.MovedLocation("部屋04");
        GetBgObj.ActiveStage("部屋04", "単独部屋04");
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

        bg_wallpic = GetBgObj.GetBgObjEvent("右部屋02", "壁絵St17");
        bg_camelneck = GetBgObj.GetBgObjEvent("右部屋02", "ラクダ首");
        bg_clearlamp = GetBgObj.GetBgObjEvent("単独部屋04", "クリアランプ");

        up_itemkey = GetUpScreen.GetUpObjEvent("箱開St19", "アイテム鍵St19");
        up_camelneck = GetUpScreen.GetUpObjEvent("ラクダ像St19", "ラクダ首");

        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋04", "クリアドア");
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);

        // The keypad component inside the keypad close-up reports entered keys through
        // TenkeyCheck.
        var tenkey = GetUpScreen.GetUpObjComponent<TenkeySt19>("テンキーSt19", "テンキーマネージャ");
        tenkey.Init(TenkeyCheck);

        SetSerif();
    }

    protected override IEnumerator IFadeEnd()
    {
        yield return StartCoroutine(base.IFadeEnd());

        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
    }

    /// <summary>
    /// Empty override, so the base implementation does not run for this stage. The exit is the
    /// clear door, which needs the key.
    /// </summary>
    protected override void EscapeDoorOpen(bool isfirst = true)
    {
    }

    void SetSerif()
    {
        var preknife = GetUpScreen.GetUpObj("ナイフSt17");
        preknife.AddShowEvent(() => {
            TextWindowShow("ステージ19", "刃こぼれナイフ");
        });

        var fence = GetUpScreen.GetUpObj("柵St19");
        fence.AddShowEvent(() => {
            TextWindowShow("ステージ19", "鉄柵_拡大");
        });

        var coffin = GetUpScreen.GetUpObj("棺St19");
        coffin.AddShowEvent(() => {
            TextWindowShow("ステージ16", "棺_接着剤なし");
        });
        // The line is chosen each time the close-up opens, so it changes once ICamelNeckDown has
        // set the neck flag.
        var camel = GetUpScreen.GetUpObj("ラクダ像St19");
        camel.AddShowEvent(() => {
            if (!Session.GetBoolean("首傾き"))
                TextWindowShow("ステージ17", "ラクダ");
            else
                TextWindowShow("ステージ19", "ラクダ_首を下ろす");
        });

        var wallpic = GetUpScreen.GetUpObj("壁絵St19");
        wallpic.AddShowEvent(() => {
            TextWindowShow("ステージ19", "ラクダ_裏_壁画");
        });

        var box = GetUpScreen.GetUpObj("宝箱閉St19");
        box.AddShowEvent(() => {
            TextWindowShow("ステージ19", "箱");
        });

        var key = GetUpScreen.GetUpObj("アイテム鍵St19");
        key.AddShowEvent(() => {
            TextWindowShow("ステージ19", "鍵");
        });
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
        // Pauses 0.5 s, then fades. Inside the fade it hides the ad banner when an AdManager
        // exists and starts the stage-clear event.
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

    void TenkeyCheck(List<int> pushedkey)
    {
        // Only a list as long as answers reaches ListEqual. With answers [1, 5, 8], an entry of
        // [1, 5] is ignored and any three-entry list is compared. A mismatch does nothing here.
        if (pushedkey.Count == answers.Count)
        {
            if (pushedkey.ListEqual(answers))
            {
                ReceiveResult();
                return;
            }
        }
    }

    void ReceiveResult()
    {
        // The flag is set before the animation, so OnUpBox later goes straight to the opened view.
        Session.SetBoolean("テンキー正解", true);
        EventLock(true);
        StartCoroutine(IBoxOpen());
    }

    IEnumerator IBoxOpen()
    {
        // Waits 0.8 s, shows the closed box, then the opened box 0.5 s later, then slides the key
        // and waits 1.2 s before unlocking: about 2.5 s in all.
        yield return CoroutineCommon.Wait(0.8f);
        GetUpScreen.SelectShow("宝箱閉St19");
        GetUpScreen.Show("宝箱閉St19");
        yield return CoroutineCommon.Wait(0.5f);
        GetUpScreen.SelectShow("箱開St19");
        GetUpScreen.Show("箱開St19");

        up_itemkey.GetObjComponent<TweenPosition>().PlayForward();
        yield return CoroutineCommon.Wait(1.2f);
        EventLock(false);
    }


#region イベント

    //刃こぼれナイフ
    public void OnKnife()
    {
        GetUpScreen.Show("ナイフSt17");
    }
    //鉄柵
    public void OnFence()
    {
        GetUpScreen.Show("柵St19");
    }
    //つるはし
    public void OnPickaxe()
    {
        GetUpScreen.Show("アイテムつるはしSt18");
    }
    //つるはしアップ
    public void OnUpPickaxe()
    {
        GetUpScreen.Show("アイテムつるはしアップSt19");
    }
    //棺
    public void OnCoffin()
    {
        GetUpScreen.Show("棺St19");
    }

    //ラクダ
    public void OnCamel()
    {
        GetUpScreen.Show("ラクダ像St19");
    }

    public void OnUpCamel()
    {
        // Runs only while the neck flag is unset, so the turn plays once. The close-up and
        // background necks rotate together.
        if (!Session.GetBoolean("首傾き"))
        {
            EventLock(true);
            up_camelneck.GetObjComponent<TweenRotation>().PlayForward();
            bg_camelneck.GetObjComponent<TweenRotation>().PlayForward();
            StartCoroutine(ICamelNeckDown());
        }
    }

    IEnumerator ICamelNeckDown()
    {
        // After 1.2 s for the tweens, the wall picture becomes collidable and the flag is stored.
        yield return CoroutineCommon.Wait(1.2f);
        bg_wallpic.IsColl = true;
        Session.SetBoolean("首傾き", true);
        EventLock(false);
    }

    //壁絵
    public void OnWallPic()
    {
        GetUpScreen.Show("壁絵St19");
    }

    //箱
    public void OnBox()
    {
        GetUpScreen.Show("宝箱閉St19");
    }
    public void OnUpBox()
    {
        // Before the keypad is solved, this opens the keypad close-up. Afterwards, it shows the
        // opened box and replays the key tween.
        if (!Session.GetBoolean("テンキー正解"))
            GetUpScreen.Show("テンキーSt19");
        else
        {
            GetUpScreen.SelectShow("箱開St19");
            GetUpScreen.Show("箱開St19");
            up_itemkey.GetObjComponent<TweenPosition>().PlayForward();
        }
    }

    public void OnBoxOpen()
    {
        // Switches back to the closed-box close-up.
        GetUpScreen.SelectShow("宝箱閉St19");
        GetUpScreen.Show("宝箱閉St19");
    }

    //鍵
    public void OnKey()
    {
        // Grants the key and hides up_itemkey so it cannot be picked up twice.
        GetItem.ItemGet("item_19_key", "アイテム鍵St19");
        GetUpScreen.Show("アイテム鍵St19");
        up_itemkey.IsActive = false;
    }

    //クリアドア
    public void OnClearDoor()
    {
        // Needs the key in Session. It is consumed and the key sound plays before ClearDoorDown
        // locks input.
        if (Session.GetBoolean("アイテム鍵St19"))
        {
            GetItem.ItemUsed("アイテム鍵St19");
            AudioController.Play("key");
            ClearDoorDown();
        }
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

    //ドア
    public void OnRoom04Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(3));
    }

    /// <summary>
    /// Same fade-and-switch as in GameStage18, plus value 3, which returns to room 04 with IInit's
    /// settings. Other values change nothing but still unlock.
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
            else if (stagenum == 3)
            {
                GetUIManager.GetMap.MapChange(7);
                GetBgObj.ActiveStage("部屋04", "単独部屋04");
                GetUIManager.ToolBar.MovedLocation("部屋04");
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
       });
        // Runs only after the fade coroutine returns, so the toolbar stays locked through the
        // transition.
        EventLock(UI.ToolBarType.All, false);
    }

#endregion

}
