/*
 * Runs stage 22 in a single room. IInit looks up the scene objects and wires the keypad and door
 * callbacks. The two wing toggles drive a three-state darkness overlay that reveals the marks. A
 * correct keypad entry starts the clear chain: ReceiveTenkey, IClearDoorDown, then DoorFinished
 * (called from the door's event component) and ClearMove, which fades out and starts the
 * stage-clear screen. All fields are set in IInit and read by the tap handlers, so those handlers
 * rely on IInit having run.
 */
using System.Collections.Generic;
using System.Collections;
using EscapeSystem;
using UnityEngine;
using UnityEngine.UI;

public class GameStage22 : BaseGameManager
{
    IObjEvent bg_itemtool;

    //左翼、右翼
    IObjEvent bg_leftwing;
    IObjEvent bg_rightwing;
    IObjEvent bg_darkness;
    IObjEvent bg_dark;

    //印の種類
    IObjEvent bg_mark01;
    IObjEvent bg_mark02;
    IObjEvent bg_mark03;

    //クリアランプ

    IObjEvent bg_clearlamp;

    //テンキーアップ
    IObjEvent up_oklamp;

    //クリアドア
    Animator cleardoor;

    /// <summary>
    /// Each flag flips together with its wing object and starts false, so it reads true after an
    /// odd number of taps on that wing. DarkActive reads both flags.
    /// </summary>
    bool leftflg;
    bool rightflg;

    /// <summary>
    /// Expected code; its count of three is also the length an entry must reach before it is
    /// compared.
    /// </summary>
    List<int> answers;

    public GameStage22()
    {
        answers = new List<int>();
        answers.Add(1);
        answers.Add(0);
        answers.Add(2);
    }
    protected override IEnumerator IInit()
    {
        // Base initialisation finishes before any lookup below.
        yield return StartCoroutine(base.IInit());

        GetUIManager.GetMap.MapChange(3);
        GetUIManager.ToolBar.MovedLocation("部屋02");

        GetBgObj.ActiveStage("部屋02", "単独部屋02");

        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);


        bg_itemtool = GetBgObj.GetBgObjEvent("単独部屋02", "アイテムツール");

        bg_leftwing = GetBgObj.GetBgObjEvent("左部屋01", "左鳥羽St22");
        bg_rightwing = GetBgObj.GetBgObjEvent("左部屋01", "右鳥羽St22");
        bg_darkness = GetBgObj.GetBgObjEvent("左部屋01", "真っ暗");
        bg_dark = GetBgObj.GetBgObjEvent("左部屋01", "暗い");

        bg_mark01 = GetBgObj.GetBgObjEvent("左部屋01", "マーク01");
        bg_mark02 = GetBgObj.GetBgObjEvent("左部屋01", "マーク02");
        bg_mark03 = GetBgObj.GetBgObjEvent("左部屋01", "マーク03");

        bg_clearlamp = GetBgObj.GetBgObjEvent("単独部屋02", "クリアランプ");

        up_oklamp = GetUpScreen.GetUpObjEvent("テンキーSt22", "テンキーOK");

        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋02", "クリアドア");
        // DoorFinished is the only way into ClearMove, so without this registration the door
        // animates but the stage never finishes.
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);

        TenkeySt22 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt22>("テンキーSt22", "テンキーマネ");
        // TenkeyCheck becomes the keypad's callback and receives the list of pushed keys.
        tenkey.Init(TenkeyCheck);

        SetSerif();
    }

    protected override IEnumerator IFadeEnd()
    {
        yield return StartCoroutine(base.IFadeEnd());

        // Repeats the arrow settings from IInit after the base fade-end step, so these are the
        // last ones applied.
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
    }

    /// <summary>
    /// Empty override: the base escape-door hook does nothing in this stage.
    /// </summary>
    protected override void EscapeDoorOpen(bool isfirst = true)
    {
    }

    /// <summary>
    /// Called from IInit: the tool's close-up shows its text line.
    /// </summary>
    private void SetSerif()
    {
        var itemtool = GetUpScreen.GetUpObj("アイテムツールSt22");
        itemtool.AddShowEvent(
            () =>
            {
                TextWindowShow("ステージ22", "先が曲がった棒");
            });
    }

    private void TenkeyCheck(List<int> pushedkey)
    {
        // Entries of other lengths are ignored, for example 1, 0. A full-length entry that does
        // not match also changes nothing here.
        if (pushedkey.Count == answers.Count)
        {
            if (MyExtention.ListEqual(pushedkey, answers))
            {
                ReceiveTenkey();
            }
        }
    }

    private void ReceiveTenkey()
    {
        // Input stays locked for the rest of the clear sequence; nothing in this path unlocks it.
        EventLock(true);
        up_oklamp.IsActive = true;
        StartCoroutine(IClearDoorDown());
    }

    private IEnumerator IClearDoorDown()
    {
        yield return CoroutineCommon.Wait(0.8f);

        // Close-ups are closed first so the lamp and door animation can be seen in the room.
        GetUpScreen.AllClose(false);

        bg_clearlamp.IsActive = true;
        cleardoor.Play("move");
    }

    private void DoorFinished()
    {
        StartCoroutine(ClearMove());
    }

    private IEnumerator ClearMove()
    {
        yield return CoroutineCommon.Wait(0.5f);

        yield return CameraFade.Trans(1f, 1.0f,
           () =>
           {
               if (Singleton<AdManager>.Instance != null)
               {
                   Singleton<AdManager>.Instance.BannerHide(string.Empty);
               }
               GetUIManager.GetStageClear.EventStart();
           });
    }

    public void OnTool()
    {
        GetItem.ItemGet("item_22_tool", "アイテムツールSt22", false);
        GetUpScreen.Show("アイテムツールSt22");
        // Hides the room object once the tool is collected.
        bg_itemtool.IsActive = false;
    }

    public void OnWingLeft()
    {
        bg_leftwing.IsActive = !bg_leftwing.IsActive;
        leftflg = !leftflg;
        DarkActive();
    }

    public void OnWingRight()
    {
        bg_rightwing.IsActive = !bg_rightwing.IsActive;
        rightflg = !rightflg;
        DarkActive();
    }

    /// <summary>
    /// Both flags set gives full darkness, shows all three marks and hides the bottom toolbar.
    /// Exactly one set gives the dim overlay, hides the marks and keeps the toolbar hidden. Neither
    /// set clears everything and restores the toolbar. Example: a left tap then a right tap goes
    /// from none to one to both, and another left tap drops back to one.
    /// </summary>
    private void DarkActive()
    {
        if (leftflg && rightflg)
        {
            bg_darkness.IsActive = true;
            bg_dark.IsActive = false;
            bg_mark01.IsActive = true;
            bg_mark02.IsActive = true;
            bg_mark03.IsActive = true;
            GetUIManager.ToolBar.IsToolBarActive(UI.ToolBarType.Bottom, false);
        }
        else if (leftflg || rightflg)
        {
            bg_darkness.IsActive = false;
            bg_dark.IsActive = true;
            bg_mark01.IsActive = false;
            bg_mark02.IsActive = false;
            bg_mark03.IsActive = false;
            GetUIManager.ToolBar.IsToolBarActive(UI.ToolBarType.Bottom, false);
        }
        else
        {
            bg_darkness.IsActive = false;
            bg_dark.IsActive = false;
            bg_mark01.IsActive = false;
            bg_mark02.IsActive = false;
            bg_mark03.IsActive = false;
            GetUIManager.ToolBar.IsToolBarActive(UI.ToolBarType.Bottom, true);
        }
    }

    public void OnClearDoor()
    {
        if (!IsCleared)
        {
            GetUpScreen.Show("テンキーSt22");
        }
    }

    public void OnRoom02Door()
    {
        // All toolbars stay locked until IMoveFade finishes the fade.
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(1));
    }

    private IEnumerator IMoveFade(int stagenum)
    {
        yield return CameraFade.Trans(0.4f,
            () =>
            {
                // Only 1 is handled; it reloads the same room and arrow settings that IInit uses.
                if (stagenum == 1)
                {
                    GetUIManager.GetMap.MapChange(3);
                    GetBgObj.ActiveStage("部屋02", "単独部屋02");
                    GetUIManager.ToolBar.MovedLocation("部屋02");

                    GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                    GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                    GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                }
            });
        EventLock(UI.ToolBarType.All, false);
    }
}
