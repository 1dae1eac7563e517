/*
 * Runs stage 13 in room 03. IInit binds scene objects, dialogue and the keypad callback, and the
 * On* handlers carry an item chain. Solving the four-digit keypad opens a box holding an axe. The
 * axe turns the background log into a log item, the bonfire turns that into a torch, and using the
 * torch on the clear door fades the scorpion and sets IsCleared. Only a click made after IsCleared
 * is set opens the door, whose Animator event leads through DoorFinished to the stage-clear fade.
 * Session booleans carry item and keypad state between handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EscapeSystem;

public class GameStage13 : BaseGameManager {
    private IObjEvent bg_log; //右部屋_丸太St13
    private IObjEvent bg_scorpion; //中部屋_サソリ模様St13
    private IObjEvent up_itemax; //斧アイテム
    private Animator cleardoor;  //クリア扉
    /// <summary>
    /// The keypad solution, compared only once the entered list reaches four keys.
    /// </summary>
    private List<int> answers = new List<int>() { 2, 0, 1, 6 };

    protected override IEnumerator IInit()
    {
        // The base setup finishes before any lookup below runs.
        yield return StartCoroutine(base.IInit());

        // The starting view is room 03 with all three arrows hidden, and IMoveFade(2) repeats
        // these settings.
        GetUIManager.GetMap.MapChange(5);
        GetUIManager.ToolBar.MovedLocation("部屋03");
        GetBgObj.ActiveStage("部屋03", "中央部屋03");
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);

        //右部屋_丸太St13
        bg_log = GetBgObj.GetBgObjEvent("右部屋03", "丸太St13");

        //中部屋_サソリ模様St13
        bg_scorpion = GetBgObj.GetBgObjEvent("中央部屋03", "蠍St13");

        //箱開く->アイテム斧
        up_itemax = GetUpScreen.GetUpObjEvent("箱開St13", "アイテム斧St13");

        //クリア扉
        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("中央部屋03", "クリアドア");
        //扉移動画面終わりのイベント
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);

        //箱テンキー
        TenkeySt13 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt13>("テンキーSt13", "テンキーマネSt13");
        // TenkeyCheck receives each entered key list from the keypad.
        tenkey.Init(TenkeyCheck);


        //台詞セット
        SetSerif();
    }

    protected override IEnumerator IFadeEnd()
    {
        yield return StartCoroutine(base.IFadeEnd());

        // Re-applied after the base fade-end step so the hidden arrows are the final state.
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
    }

    protected override void EscapeDoorOpen(bool isfirst = true)
    {
        // Any open text window is closed before the door starts moving.
        GetUIManager.GetTextWindow.OnClose();
        ClearDoorDown();
    }


    private void SetSerif()
    {
        
        // 箱
        UpObj upobj = GetUpScreen.GetUpObj("箱閉St13");
        // Each screen shows its stage 13 dialogue line whenever it is displayed.
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ13", "箱");
        });

        // 斧
        upobj = GetUpScreen.GetUpObj("アイテム斧St13");
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ13", "斧");
        });

        upobj = GetUpScreen.GetUpObj("アイテム丸太St13");
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ13", "薪");
        });
        upobj = GetUpScreen.GetUpObj("アイテム松明St13");
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ13", "薪に火");
        });

    }


    /// <summary>
    ///  クリア扉下がるクラス
    /// </summary>
    private void ClearDoorDown()
    {
        // Input is locked for the rest of the clear sequence, and nothing in that sequence unlocks
        // it.
        EventLock(true);
        cleardoor.Play("move");
    }

    private void DoorFinished()
    {
        StartCoroutine(ClearMove());
    }

    private IEnumerator ClearMove()
    {
        // After a half-second pause, the fade callback hides the banner when an AdManager exists
        // and then starts the stage-clear screen.
        yield return CoroutineCommon.Wait(0.5f);


        yield return CameraFade.Trans(1f, 1f, () =>
        {
            if (Singleton<AdManager>.Instance != null)
            {
                Singleton<AdManager>.Instance.BannerHide(string.Empty);
            }
            GetUIManager.GetStageClear.EventStart();
        }
        );
    }


    /// <summary>
    /// Acts only when four keys have been entered. A matching list opens the box; a non-matching
    /// list of four gets no reaction or reset in this method.
    /// </summary>
    void TenkeyCheck(List<int> pushedkey)
    {
        // チェック
        if (pushedkey.Count == answers.Count)
        {
            if (MyExtention.ListEqual(pushedkey, answers))
            {
                ReceiveTenkey();
            }
        }
    }


    void ReceiveTenkey()
    {
        // This flag makes OnUpBox skip the keypad and show the open box from then on.
        Session.SetBoolean("テンキー正解", true);
        EventLock(true);
        StartCoroutine(IBoxOpen());
    }

    IEnumerator IBoxOpen()
    {
        // A timed reveal of about 2.5 seconds: the closed box, the open box, then the axe sliding
        // in, with input unlocked at the end.
        yield return CoroutineCommon.Wait(0.8f);
        GetUpScreen.SelectShow("箱閉St13");
        GetUpScreen.Show("箱閉St13");
        yield return CoroutineCommon.Wait(0.5f);
        GetUpScreen.SelectShow("箱開St13");
        GetUpScreen.Show("箱開St13");
        up_itemax.GetObjComponent<TweenPosition>().PlayForward();
        yield return CoroutineCommon.Wait(1.2f);
        EventLock(false);
    }


    //当部屋アイテム残し箱
    public void OnBox()
    {
        GetUpScreen.Show("箱閉St13");
    }


    //当部屋テンキー箱
    public void OnUpBox()
    {
        // Shows the keypad while unsolved, and shows the open box directly once the keypad flag is
        // set.
        if (!Session.GetBoolean("テンキー正解", false))
        {
            GetUpScreen.Show("テンキーSt13");
        }
        else
        {
            GetUpScreen.SelectShow("箱開St13");
            GetUpScreen.Show("箱開St13");
        }
    }


    public void OnBoxOpen()
    {
        // Shows only the closed box; the axe tween is played by IBoxOpen.
        GetUpScreen.SelectShow("箱閉St13");
        GetUpScreen.Show("箱閉St13");
    }

    public void OnAx()
    {
        // Taking the axe hides it on the open-box screen, so it can be collected once.
        GetItem.ItemGet("item_13_ax", "アイテム斧St13", false);
        GetUpScreen.Show("アイテム斧St13");
        up_itemax.IsActive = false;
    }

    public void OnObjLog()
    {
        // With the axe flag set, the axe is consumed and exchanged for the log item, and the
        // background log is hidden so the swap happens only once. Without the axe, only the log
        // dialogue appears.
        if (Session.GetBoolean("アイテム斧St13", false))
        {
            GetItem.ItemUsed("アイテム斧St13");
            GetItem.ItemGet("item_13_log_01", "アイテム丸太St13", false);
            GetUpScreen.Show("アイテム丸太St13");
            bg_log.IsActive = false;
        }
        else
        {
            TextWindowShow("ステージ13", "丸太");
        }
    }

    public void OnBonfire()
    {
        // Converts the log item into the torch item; with no log flag the click does nothing.
        if (Session.GetBoolean("アイテム丸太St13", false))
        {
            GetItem.ItemUsed("アイテム丸太St13");
            GetItem.ItemGet("item_13_log_02", "アイテム松明St13", false);
            GetUpScreen.Show("アイテム松明St13");
        }
    }

    public void OnClearDoor()
    {
        // A two-step door. The first click while holding the torch fades the scorpion pattern and
        // sets IsCleared, and only a later click opens the door. For example, with the torch in
        // hand, click one shows the scatter dialogue and click two calls EscapeDoorOpen.
        if (IsCleared)
        {
            EscapeDoorOpen();
        }
        else if (Session.GetBoolean("アイテム松明St13", false))
        {
            GetItem.ItemUsed("アイテム松明St13");
            bg_scorpion.GetObjComponent<TweenAlpha>().PlayForward();
            TextWindowShow("ステージ13", "扉_サソリ_散る");
            IsCleared = true;
        }
        else
        {
            TextWindowShow("ステージ13", "扉_サソリ");
        }
    }
    #region ----扉操作----


    /// <summary>
    /// 部屋02へ移動
    /// </summary>
    public void OnRoom02Door()
    {
        // All toolbars stay locked until IMoveFade finishes its fade.
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(1));
    }

    /// <summary>
    /// 部屋03へ移動
    /// </summary>
    public void OnRoom03Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(2));
    }


    IEnumerator IMoveFade(int stagenum)
    {
        // Inside the fade callback, stagenum 1 loads room 02 and 2 loads room 03. Any other value
        // changes nothing but still unlocks afterwards.
        yield return CameraFade.Trans(0.4f, () =>
        {
            if (stagenum == 1)
            {
                GetUIManager.GetMap.MapChange(2);
                GetBgObj.ActiveStage("部屋02", "中央部屋02");
                GetUIManager.ToolBar.MovedLocation("部屋02");
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (stagenum == 2)
            {
                GetUIManager.GetMap.MapChange(5);
                GetBgObj.ActiveStage("部屋03", "中央部屋03");
                GetUIManager.ToolBar.MovedLocation("部屋03");
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
        }
        );
        EventLock(UI.ToolBarType.All, false);
    }

    #endregion

}
