/*
 * Runs stage 12 of the escape game in room 02. IInit wires up scene objects, dialogue and the
 * keypad callback, and the public On* handlers respond to clicks. The puzzle path goes from the
 * memo to a four-digit keypad that opens a box, then to an ankh that yields the key after three
 * turns, and finally to the clear door. Progress is held in Session booleans and the rotacnt
 * field, and each long step is bracketed by EventLock(true) and EventLock(false). The door
 * Animator's event calls DoorFinished, which fades out and starts the stage-clear screen, so IInit
 * must register that delegate before the door can play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EscapeSystem;

public class GameStage12 :  BaseGameManager {

    private IObjEvent bg_itemmemo; //右部屋_アイテムメモSt12
    private IObjEvent bg_clearlamp; //扉クリアランプ
    private IObjEvent up_itemank; //アイテムアンク
    private IObjEvent up_anktop; //アイテムアンク回転部分
    private Animator cleardoor;  //クリア扉
    /// <summary>
    /// Counts clicks on the ankh top. IAnkFinished grants the key only when this equals exactly 3,
    /// so a fourth or later turn gives nothing.
    /// </summary>
    private int rotacnt = 0;
    /// <summary>
    /// The keypad solution. TenkeyCheck compares against it only once the entered list holds as
    /// many keys as this one, which is four.
    /// </summary>
    private List<int> answers = new List<int>(){ 0, 2, 4, 6 };

    protected override IEnumerator IInit()
    {
        // Waiting on the base coroutine keeps every scene lookup below after the base setup has
        // finished.
        yield return StartCoroutine(base.IInit());

        // The starting view is room 02 with the back, left and right arrows hidden. IMoveFade(1)
        // applies the same settings when returning here.
        GetUIManager.GetMap.MapChange(2);
        GetUIManager.ToolBar.MovedLocation("部屋02");
        GetBgObj.ActiveStage("部屋02", "中央部屋02");
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);

        //右部屋_アイテムメモSt12
        bg_itemmemo = GetBgObj.GetBgObjEvent("右部屋02", "アイテムメモSt12");

        //クリアランプ
        bg_clearlamp = GetBgObj.GetBgObjEvent("中央部屋02", "クリアランプ");

        //箱開く->アイテムアンク
        up_itemank = GetUpScreen.GetUpObjEvent("箱開St12", "アイテムアンクSt12");

        up_anktop = GetUpScreen.GetUpObjEvent("アイテムアンクSt12", "アンク上部");

        //クリア扉
        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("中央部屋02", "クリアドア");
        //扉移動画面終わりのイベント
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);

        //箱テンキー
        TenkeySt12 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt12>("テンキーSt12", "テンキーマネSt12");
        // TenkeyCheck becomes the keypad's callback for each entered key list.
        tenkey.Init(TenkeyCheck);


        //台詞セット
       SetSerif();
    }

    protected override IEnumerator IFadeEnd()
    {
        yield return StartCoroutine(base.IFadeEnd());

        // The arrows are hidden again after the base fade-end step, so these settings are the last
        // ones applied.
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
    }

    protected override void EscapeDoorOpen(bool isfirst = true)
    {
        ClearDoorDown();
    }


    private void SetSerif()
    {
        // メモ
        UpObj upobj = GetUpScreen.GetUpObj("アイテムメモSt12");
        // Each show event ties a dialogue line from the stage 12 text set, keyed by the second
        // argument, to the moment that screen is shown.
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ12", "メモ");
        });

        // 箱
        upobj = GetUpScreen.GetUpObj("箱閉St12");
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ12", "箱");
        });

        // アンク
        upobj = GetUpScreen.GetUpObj("アイテムアンクSt12");
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ12", "アンク");
        });

        upobj = GetUpScreen.GetUpObj("アイテム鍵St12");
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ12", "アンク_鍵");
        });

        // 壁の絵
        upobj = GetUpScreen.GetUpObj("壁絵St12");
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ12", "＋");
        });

        // 地面の文字
        upobj = GetUpScreen.GetUpObj("床絵St12");
        upobj.AddShowEvent(() =>
        {
            TextWindowShow("ステージ12", "地面の文字");
        });
    }


    /// <summary>
    ///  クリア扉下がるクラス
    /// </summary>
    private void ClearDoorDown()
    {
        // Input stays locked from here on, and the door sequence itself never releases the lock,
        // because it ends in the stage-clear screen.
        EventLock(true);
        bg_clearlamp.IsActive = true;
        cleardoor.Play("move");
    }

    private void DoorFinished()
    {
        // Runs when the door Animator fires its event, which was registered in IInit.
        StartCoroutine(ClearMove());
    }

    private IEnumerator ClearMove()
    {
        // After a half-second pause, a camera fade runs whose callback hides the ad banner when an
        // AdManager instance exists and then starts the stage-clear event.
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
    /// Keypad callback. It acts only when the entered list has the same count as answers, and
    /// shorter lists are left alone so input continues. For example, entering 0, 2, 4 does nothing,
    /// and the fourth key triggers the ListEqual comparison.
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
            else
            {
                // On a wrong code the box-miss reaction plays and the list it was handed is
                // cleared in place, so the next attempt starts from zero keys.
                TenkeySt12 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt12>("テンキーSt12", "テンキーマネSt12");
                tenkey.BoxMiss();
                pushedkey.Clear();
            }
        }
    }


    void ReceiveTenkey()
    {
        // This session flag lets OnUpBox show the open box on later visits instead of the keypad.
        Session.SetBoolean("テンキー正解", true);
        EventLock(true);
        StartCoroutine(IBoxOpen());
    }

    IEnumerator IBoxOpen()
    {
        // A timed reveal of about 2.5 seconds in total: the closed box, then the open box, then
        // the ankh sliding in by tween. Input is released only at the end.
        yield return CoroutineCommon.Wait(0.8f);
        GetUpScreen.SelectShow("箱閉St12");
        GetUpScreen.Show("箱閉St12");
        yield return CoroutineCommon.Wait(0.5f);
        GetUpScreen.SelectShow("箱開St12");
        GetUpScreen.Show("箱開St12");
        up_itemank.GetObjComponent<TweenPosition>().PlayForward();
        yield return CoroutineCommon.Wait(1.2f);
        EventLock(false);
    }





    //bg_壁上画
    public void OnItemMemoSt12()
    {
        // Adds the memo item, shows its close-up, and hides the background memo so it can be taken
        // only once.
        GetItem.ItemGet("item_12_memo", "アイテムメモSt12", false);
        GetUpScreen.Show("アイテムメモSt12");
        bg_itemmemo.IsActive = false;
    }

    //当部屋下画
    public void OnFloorPic()
    {
        GetUpScreen.Show("床絵St12");
    }

    //当部屋上画
    public void OnWallPicSt12()
    {
        GetUpScreen.Show("壁絵St12");
    }

    //当部屋アイテム残し箱
    public void OnBox()
    {
        GetUpScreen.Show("箱閉St12");
    }


    //当部屋テンキー箱
    public void OnUpBox()
    {
        // Before the code is solved the keypad screen opens; afterwards the open box is shown
        // directly.
        if (!Session.GetBoolean("テンキー正解", false))
        {
            GetUpScreen.Show("テンキーSt12");
        }
        else
        {
            GetUpScreen.SelectShow("箱開St12");
            GetUpScreen.Show("箱開St12");
        }
    }


    public void OnOpenBox()
    {
        GetUpScreen.SelectShow("箱閉St12");
        GetUpScreen.Show("箱閉St12");
        up_itemank.GetObjComponent<TweenPosition>().PlayForward();
    }

    public void OnAnk()
    { 
        GetItem.ItemGet("item_12_key_01", "アイテムアンクSt12", false);
        GetUpScreen.Show("アイテムアンクSt12");
        // Hiding the ankh on the open-box screen prevents it from being picked up twice.
        up_itemank.IsActive = false;
    }

    public void OnUpAnk()
    {
        // Each click counts one turn and locks input while the top plays its move animation.
        // IAnkFinished unlocks once the wait is over.
        rotacnt++;
        EventLock(true);
        up_anktop.GetObjComponent<Animator>().Play("move");
        StartCoroutine(IAnkFinished());
    }

    IEnumerator IAnkFinished()
    {
        yield return CoroutineCommon.Wait(1.0f);
        // Only the third turn swaps the ankh item for the key and shows the key screen. Every
        // other turn just resets the animation.
        if (rotacnt == 3)
        {
            GetItem.ItemUsed("アイテムアンクSt12");
            GetItem.ItemGet("item_12_key_02", "アイテム鍵St12", false);
            GetUpScreen.SelectShow("アイテム鍵St12");
            GetUpScreen.Show("アイテム鍵St12");
        }
        // Switching back to the wait state lets the next click start move afresh.
        up_anktop.GetObjComponent<Animator>().Play("wait");
        EventLock(false);
    }

    public void OnClearDoor()
    {
        // The door opens only while the key item's session flag is true; otherwise the click does
        // nothing.
        if (Session.GetBoolean("アイテム鍵St12", false))
        {
            GetItem.ItemUsed("アイテム鍵St12");
            AudioController.Play("key");
            EscapeDoorOpen();
        }
    }
    #region ----扉操作----


    /// <summary>
    /// 部屋02へ移動
    /// </summary>
    public void OnRoom02Door()
    {
        // Every toolbar is locked during the fade, and IMoveFade unlocks them after the transition
        // finishes.
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(1));
    }





    IEnumerator IMoveFade(int stagenum)
    {
        // The room swap happens inside the fade callback, and stagenum 1 reproduces the room 02
        // setup from IInit.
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
        }
        );
        EventLock(UI.ToolBarType.All, false);
    }

    #endregion

}
