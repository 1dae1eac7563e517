/*
 * Runs stage 24 in a room whose back, left and right arrows are all passed true. IInit looks up
 * the memo, door mask, lamp, keypad lamps and input hotspot, wires the keypad and door callbacks,
 * and adds close-up text plus a close handler. The clue chain goes from OnPaper, which picks up
 * the memo, to OnUpPod, which swaps it for a wet memo at the pot. The door close-up leads to a
 * two-key keypad judged in TenkeyCheck. A wrong entry flashes the NG lamp for one second; a right
 * one runs IClearDoorDown, DoorFinished and ClearMove into the stage-clear screen.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using EscapeSystem;

public class GameStage24 : BaseGameManager
{
    //紙オブジェクト
    IObjEvent bg_itemmemo;

    //クリアドア
    IObjEvent bg_clearmask;
    Animator cleardoor;

    //クリアランプ
    IObjEvent bg_clearlamp;

    //ひとつ目のテンキー
    IObjEvent up_inputcol;

    IObjEvent up_oklamp;
    IObjEvent up_nglamp;

    /// <summary>
    /// Expected keys 2 and 3; TenkeyCheck tests membership, not order.
    /// </summary>
    List<int> answers;

    public GameStage24()
    {
        answers = new List<int>();
        answers.Add(2);
        answers.Add(3);
    }

    protected override IEnumerator IInit()
    {
        yield return StartCoroutine(base.IInit());

        GetUIManager.GetMap.MapChange(6);
        GetUIManager.ToolBar.MovedLocation("部屋04");

        GetBgObj.ActiveStage("部屋04", "中央部屋04");

        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        // IFadeEnd and case 3 of IMoveFade repeat these same three settings.
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);

        bg_itemmemo = GetBgObj.GetBgObjEvent("中央部屋04", "St24アイテムメモ");
        bg_clearmask = GetBgObj.GetBgObjEvent("中央部屋04", "クリアドアマスク");
        bg_clearlamp = GetBgObj.GetBgObjEvent("中央部屋04", "クリアランプ");

        //ひとつ目のテンキー
        up_inputcol = GetUpScreen.GetUpObjEvent("ドアアップSt24", "テンキー入力St24");

        //二つ目のテンキー
        up_oklamp = GetUpScreen.GetUpObjEvent("テンキーSt24", "テンキーOK");
        up_nglamp = GetUpScreen.GetUpObjEvent("テンキーSt24", "テンキーNG");

        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("中央部屋04", "St24クリアドア");
        // DoorFinished is the only route to ClearMove, so the clear depends on this registration.
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);

        TenkeySt24 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt24>("テンキーSt24", "テンキーマネージャ");
        tenkey.Init(TenkeyCheck);

        var door = GetUpScreen.GetUpObj("ドアアップSt24");
        // Turns the input hotspot's collider off whenever the door close-up closes. IDoorCol turns
        // it back on after the close-up opens, so it is tappable only while the door is shown.
        door.AddCloseEvent(
            () =>
            {
                up_inputcol.IsColl = false;
            });

        SetSerif();
    }

    protected override IEnumerator IFadeEnd()
    {
        yield return StartCoroutine(base.IFadeEnd());

        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
    }

    /// <summary>
    /// Empty override: the base escape-door hook does nothing in this stage.
    /// </summary>
    protected override void EscapeDoorOpen(bool isfirst = true)
    {
    }

    private IEnumerator IClearDoorDown()
    {
        yield return CoroutineCommon.Wait(0.8f);

        GetUpScreen.AllClose(false);

        bg_clearmask.IsActive = true;
        // Mask and lamp are both shown before the door animation starts.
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

    /// <summary>
    /// Five close-ups each get a text line shown whenever they open.
    /// </summary>
    private void SetSerif()
    {
        var paper = GetUpScreen.GetUpObj("アイテムメモSt24");
        paper.AddShowEvent(
            () =>
            {
                TextWindowShow("ステージ24", "メモ");
            });

        var paperWater = GetUpScreen.GetUpObj("アイテム水メモSt24");
        paperWater.AddShowEvent(
            () =>
            {
                TextWindowShow("ステージ24", "濡れたメモ");
            });

        var wallPic = GetUpScreen.GetUpObj("壁絵St24");
        wallPic.AddShowEvent(
            () =>
            {
                TextWindowShow("ステージ24", "壁画");
            });

        var door = GetUpScreen.GetUpObj("ドアアップSt24");
        door.AddShowEvent(
            () =>
            {
                TextWindowShow("ステージ24", "扉_拡大");
            });

        var pod = GetUpScreen.GetUpObj("水瓶St24");
        pod.AddShowEvent(
            () =>
            {
                TextWindowShow("ステージ24", "水瓶");
            });
    }

    private void TenkeyCheck(List<int> pushedkey)
    {
        if (pushedkey.Count == answers.Count)
        {
            // Membership test: each answer must appear somewhere in the pushed keys. Both 2,3 and
            // 3,2 pass; 2,2 and 3,3 do not, because one answer is missing.
            bool result = false;

            for (int i = 0; i < answers.Count; i++)
            {
                for (int j = 0; j < pushedkey.Count; j++)
                {
                    if (answers[i] == pushedkey[j])
                    {
                        result = true;
                        break;
                    }

                    // Reset on each non-matching key so result reflects only whether a match
                    // was found for the current answer.
                    result = false;
                }

                // Stop at the first answer with no match in the pushed keys.
                if (!result)
                {
                    break;
                }
            }

            if (result)
            {
                ReceiveTenkey();
            }
            else
            {
                // Empties the list the keypad passed in, so the next attempt starts with no keys.
                pushedkey.Clear();
                up_nglamp.IsActive = true;
                // Input stays locked while the NG lamp is lit; ITenkeyError unlocks it after one
                // second.
                EventLock(true);
                StartCoroutine(ITenkeyError());
            }
        }
        else
        {
            // Unlike a shorter entry on the other keypads, a wrong length fails at once here: a
            // single 2 flashes NG.
            pushedkey.Clear();
            up_nglamp.IsActive = true;
            EventLock(true);
            StartCoroutine(ITenkeyError());
        }
    }

    private IEnumerator ITenkeyError()
    {
        yield return CoroutineCommon.Wait(1f);

        up_nglamp.IsActive = false;
        EventLock(false);
    }

    private void ReceiveTenkey()
    {
        // Not released on the clear path; input stays locked until the stage ends.
        EventLock(true);
        up_oklamp.IsActive = true;
        StartCoroutine(IClearDoorDown());
    }

    public void OnPaper()
    {
        GetItem.ItemGet("item_24_memo_01", "アイテムメモSt24", false);
        GetUpScreen.Show("アイテムメモSt24");
        // Removes the memo from the room once it is collected.
        bg_itemmemo.IsActive = false;
    }

    public void OnPod()
    {
        GetUpScreen.Show("水瓶St24");

    }

    public void OnUpPod()
    {
        // Gated on a session flag stored under the memo close-up's name, defaulting to false.
        // Without it, tapping the pot does nothing.
        if (Session.GetBoolean("アイテムメモSt24", false))
        {
            // The dry memo is used up and the wet memo is granted under a new item id. It is then
            // selected and shown, so its text line from SetSerif appears.
            GetItem.ItemUsed("アイテムメモSt24");
            GetItem.ItemGet("item_24_memo_02", "アイテム水メモSt24", false);
            GetUpScreen.SelectShow("アイテム水メモSt24");
            GetUpScreen.Show("アイテム水メモSt24");
        }

    }

    public void OnScopion()
    {
        // These three taps only show text; they change no state.
        TextWindowShow("ステージ24", "サソリ");
    }

    public void OnWomanStatue()
    {
        TextWindowShow("ステージ24", "乙女");
    }

    public void OnLion()
    {
        TextWindowShow("ステージ24", "獅子");
    }


    public void OnWallPic()
    {
        GetUpScreen.Show("壁絵St24");
    }

    private IEnumerator IDoorCol()
    {
        // The hotspot becomes tappable 0.2 s after the door close-up is shown.
        yield return CoroutineCommon.Wait(0.2f);
        up_inputcol.IsColl = true;
    }

    public void OnClearDoor()
    {
        if (!IsCleared)
        {
            // Opening the close-up and scheduling IDoorCol go together; the close event undoes the
            // collider change.
            GetUpScreen.Show("ドアアップSt24");
            StartCoroutine(IDoorCol());
        }
    }

    public void OnUpClearDoor()
    {
        // Opens the second keypad, whose manager calls TenkeyCheck.
        GetUpScreen.Show("テンキーSt24");
    }

    public void OnRoom02Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(1));
    }

    public void OnRoom03Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(2));
    }

    public void OnRoom04Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(3));
    }

    private IEnumerator IMoveFade(int stagenum)
    {
        yield return CameraFade.Trans(0.4f,
            () =>
            {
                // Cases 1 and 2 match the other stages' room moves, and 3 reloads this room with
                // IInit's arrows. Other values change nothing.
                switch (stagenum)
                {
                    case 1:

                        GetUIManager.GetMap.MapChange(3);
                        GetBgObj.ActiveStage("部屋02", "単独部屋02");
                        GetUIManager.ToolBar.MovedLocation("部屋02");

                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

                        break;

                    case 2:

                        GetUIManager.GetMap.MapChange(4);
                        GetBgObj.ActiveStage("部屋03", "単独部屋03");
                        GetUIManager.ToolBar.MovedLocation("部屋03");

                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

                        break;

                    case 3:

                        GetUIManager.GetMap.MapChange(6);
                        GetBgObj.ActiveStage("部屋04", "中央部屋04");
                        GetUIManager.ToolBar.MovedLocation("部屋04");

                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);

                        break;
                }
            });

        // Unlocks only after the fade coroutine completes.
        EventLock(UI.ToolBarType.All, false);
    }
}
