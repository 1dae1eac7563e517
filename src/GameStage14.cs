/*
 * Runs stage 14 in the single room 04, which is a light puzzle. Four buttons play line animations,
 * but only red and yellow set short timing flags. When those two flag windows overlap, LightCross
 * plays the crossing light once and then reveals the ball both in the room 03 scene and on the
 * floor picture screen. Taking the ball and using it on the clear door shows the door ball and
 * starts the door animation, whose Animator event leads through DoorFinished to the stage-clear
 * fade. redflg, yellowflg and crossflg are shared by the button coroutines and decide whether the
 * cross fires.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EscapeSystem;

public class GameStage14 : BaseGameManager {

    private IObjEvent bg_ball; //中部屋_球St14
    private IObjEvent bg_clearlamp; //扉クリアランプ
    private IObjEvent bg_doorball; //扉のボール
    private IObjEvent up_ball;               //アイテム玉
    private LineAnimetion redline;      //赤い光
    private LineAnimetion blueline;     //青い光
    private LineAnimetion greenline;    //緑光
    private LineAnimetion yellowline;   //黄色光
    private LineAnimetion crossline;    //交差光
    private Animator cleardoor;  //クリア扉

    /// <summary>
    /// The red and yellow flags are each true for a 2-second window after their line plays.
    /// crossflg stays true once set, since only LightCross writes it.
    /// </summary>
    private bool redflg = false;
    private bool yellowflg = false;
    private bool crossflg = false;

    protected override IEnumerator IInit()
    {
        yield return StartCoroutine(base.IInit());

        // The starting view is room 04, with left and right arrows given false as the second
        // argument, unlike rooms 02 and 03. IMoveFade(3) repeats these settings.
        GetUIManager.GetMap.MapChange(7);
        GetUIManager.ToolBar.MovedLocation("部屋04");
        GetBgObj.ActiveStage("部屋04", "単独部屋04");
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

        //中部屋_球St14
        bg_ball = GetBgObj.GetBgObjEvent("中央部屋03", "St14球");

        //部屋4クリアオブジェクト
        bg_clearlamp = GetBgObj.GetBgObjEvent("単独部屋04", "クリアランプ");

        //クリア後出てくる球
        bg_doorball = GetBgObj.GetBgObjEvent("単独部屋04", "ドアボール");

        //床絵穴->アイテム玉
        up_ball = GetUpScreen.GetUpObjEvent("床絵St14", "アイテム玉St14");

        //赤光り
        redline = GetBgObj.GetBgObjEventComponent<LineAnimetion>("単独部屋04", "赤い光St14");
        // Each LineAnimetion is initialised here, before any button can play it.
        redline.Init();

        //青光り
        blueline = GetBgObj.GetBgObjEventComponent<LineAnimetion>("単独部屋04", "青い光St14");
        blueline.Init();

        //緑光り
        greenline = GetBgObj.GetBgObjEventComponent<LineAnimetion>("単独部屋04", "緑光St14");
        greenline.Init();

        //黄色光り
        yellowline = GetBgObj.GetBgObjEventComponent<LineAnimetion>("単独部屋04", "黄色光St14");
        yellowline.Init();

        //交差光り
        crossline = GetBgObj.GetBgObjEventComponent<LineAnimetion>("単独部屋04", "交差光St14");
        crossline.Init();

        //クリア扉
        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋04", "クリアドア");
        //扉移動画面終わりのイベント
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);

        //台詞
        SetSerif();
    }

    protected override IEnumerator IFadeEnd()
    {
        yield return StartCoroutine(base.IFadeEnd());

        // The arrows are set again after the base fade-end step so the room 04 settings are
        // applied last.
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
    }

    protected override void EscapeDoorOpen(bool isfirst = true)
    {
        ClearDoorDown();
    }


    /// <summary>
    ///  クリア扉下がるクラス
    /// </summary>
    private void ClearDoorDown()
    {
        // Locks input, switches the clear lamp on, and plays the door animation; its end event
        // reaches DoorFinished.
        EventLock(true);
        bg_clearlamp.IsActive = true;
        cleardoor.Play("move");
    }

    private void DoorFinished()
    {
        StartCoroutine(ClearMove());
    }

    private IEnumerator ClearMove()
    {
        // After a half-second pause, the fade hides the banner when an AdManager exists and starts
        // the stage-clear screen.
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
    /// 台詞セット
    /// </summary>
    void SetSerif()
    {
        //玉
        UpObj upobj = GetUpScreen.GetUpObj("アイテム玉St14");
        // Both screens show their stage 14 dialogue line when displayed.
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ14", "玉");
        });

        //壁の絵
        upobj = GetUpScreen.GetUpObj("床絵St14");
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ14", "壁画");
        });
    }

    #region メインスイッチ

    /// <summary>
    /// 青光り
    /// </summary>
    public void OnBlueButton()
    {
        // Blue and green only play their lines. They set no flag and take no part in the cross
        // check.
        blueline.Play();
    }

    /// <summary>
    /// 赤光り
    /// </summary>
    public void OnRedButton()
    {
        // The red window opens 3 seconds after the press and closes at 5.
        redline.Play();
        StartCoroutine(RedFinished());
    }


    /// <summary>
    /// At 5 seconds this checks whether the yellow window is open. For example, yellow pressed at
    /// t=0 is open from 6 to 8, and red pressed at t=2 checks at t=7, finds yellowflg true, and
    /// triggers the cross.
    /// </summary>
    IEnumerator RedFinished()
    {
        yield return CoroutineCommon.Wait(3f);
        redflg = true;
        yield return CoroutineCommon.Wait(2f);
        // !crossflg stops the cross from firing twice when both coroutines see each other's flag.
        if (yellowflg && !crossflg)
        {
            LightCross();
        }
        // Resetting the flag closes the window, so the pairing needs the two windows to overlap.
        redflg = false;
    }


    /// <summary>
    /// 黄光り
    /// </summary>
    public void OnYellowButton()
    {
        yellowline.Play();
        StartCoroutine(YellowButton());
    }

    /// <summary>
    /// The yellow window runs from 6 to 8 seconds and checks redflg at 8. For example, yellow at
    /// t=0 and red at t=4 (window 7 to 9) find each other at t=8.
    /// </summary>
    IEnumerator YellowButton()
    {
        yield return CoroutineCommon.Wait(6f);
        yellowflg = true;
        yield return CoroutineCommon.Wait(2f);
        if (redflg && !crossflg)
        {
            LightCross();
        }
        yellowflg = false;
    }


    /// <summary>
    /// 緑光り
    /// </summary>
    public void OnGreenButton()
    {
        greenline.Play();
    }


    void LightCross()
    {
        // Input is locked for the 4 seconds of ILightCross. crossflg is set immediately, so the
        // other coroutine's later check fails.
        EventLock(true);
        crossline.Play();
        crossflg = true;
        StartCoroutine(ILightCross());
    }

    IEnumerator ILightCross()
    {
        yield return CoroutineCommon.Wait(4f);
        // Reveals the ball in both places: the room 03 background and the floor picture screen.
        bg_ball.IsActive = true;
        up_ball.IsActive = true;
        EventLock(false);
    }

    #endregion

    #region アイテムクリック系

    public void OnPicture()
    {
        GetUpScreen.Show("床絵St14");
    }


    public void OnBall()
    {
        // Taking the ball hides both copies, so it can be picked up only once.
        GetItem.ItemGet("item_14_picture_ball", "アイテム玉St14", false);
        GetUpScreen.Show("アイテム玉St14");
        bg_ball.IsActive = false;
        up_ball.IsActive = false;
    }
    #endregion

    #region クリア扉

    public void OnClearDoor()
    {
        // The door needs the ball item flag, and using the ball shows the door ball before the
        // door animation starts. Without it, the click does nothing.
        if (Session.GetBoolean("アイテム玉St14", false))
        {
            GetItem.ItemUsed("アイテム玉St14");
            bg_doorball.IsActive = true;
            EscapeDoorOpen();
        }
    }

    #endregion

    #region ----扉操作----


    /// <summary>
    /// 部屋02へ移動
    /// </summary>
    public void OnRoom02Door()
    {
        // All toolbars stay locked until IMoveFade finishes.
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

    /// <summary>
    /// 部屋04へ移動
    /// </summary>
    public void OnRoom04Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(3));
    }



    IEnumerator IMoveFade(int stagenum)
    {
        // Inside the fade callback, stagenums 1, 2 and 3 load rooms 02, 03 and 04. Room 04 passes
        // false as the second argument for the left and right arrows, as IInit does.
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
            else if (stagenum == 3)
            {
                GetUIManager.GetMap.MapChange(7);
                GetBgObj.ActiveStage("部屋04", "単独部屋04");
                GetUIManager.ToolBar.MovedLocation("部屋04");
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
        }
        );
        // The unlock happens only after the fade coroutine returns.
        EventLock(UI.ToolBarType.All, false);
    }

    #endregion

}
