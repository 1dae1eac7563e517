/*
 * Runs stage 23 in one room. IInit finds the keypad lamps, the door mask and the door animator,
 * and wires the keypad and door callbacks. Three close-ups each show a text line when they open.
 * TenkeyCheck judges each full three-key entry: a wrong one lights the error lamp and locks input
 * for one second. A right one runs ReceiveTenkey, IClearDoorDown, then DoorFinished from the
 * door's event component, and ClearMove, which fades into the stage-clear screen.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using EscapeSystem;
using UnityEngine;

public class GameStage23 : BaseGameManager
{
    //テンキー間違い
    IObjEvent up_tenkeyok;
    IObjEvent up_tenkeyerror;

    //クリアドア&ランプ
    IObjEvent bg_clearmask;
    Animator cleardoor;

    /// <summary>
    /// Expected code 5, 9, 2; its count decides when an entry is judged.
    /// </summary>
    List<int> answers;

    public GameStage23()
    {
        answers = new List<int>();
        answers.Add(5);
        answers.Add(9);
        answers.Add(2);
    }
    protected override IEnumerator IInit()
    {
        yield return StartCoroutine(base.IInit());

        GetUIManager.GetMap.MapChange(4);
        GetUIManager.ToolBar.MovedLocation("部屋03");
        GetBgObj.ActiveStage("部屋03", "単独部屋03");

        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

        up_tenkeyok = GetUpScreen.GetUpObjEvent("テンキーSt23", "テンキー正解");
        up_tenkeyerror = GetUpScreen.GetUpObjEvent("テンキーSt23", "テンキー間違い");

        bg_clearmask = GetBgObj.GetBgObjEvent("単独部屋03", "クリアドアマスク");

        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋03", "クリアドア");
        // DoorFinished is the only route to ClearMove, so this hook is needed for the stage to
        // end.
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);

        TenkeySt23 tenkey = GetUpScreen.GetUpObjComponent<TenkeySt23>("テンキーSt23", "テンキーマネージャ");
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
    /// Empty override: the base escape-door hook does nothing in this stage.
    /// </summary>
    protected override void EscapeDoorOpen(bool isfirst = true)
    {
    }

    /// <summary>
    /// Registers a text line for each of the three close-ups, shown whenever that close-up opens.
    /// </summary>
    private void SetSerif()
    {
        var birdstatue = GetUpScreen.GetUpObj("鳥の置物St23");
        birdstatue.AddShowEvent(
            () =>
            {
                TextWindowShow("ステージ23", "腕の動く像");
            });

        var upbirdstatue = GetUpScreen.GetUpObj("鳥の置物入力St23");
        upbirdstatue.AddShowEvent(
            () =>
            {
                TextWindowShow("ステージ23", "蛇_拡大");
            });

        var advanceUpstatue = GetUpScreen.GetUpObj("ツタンカーメンSt23");
        advanceUpstatue.AddShowEvent(
            () =>
            {
                TextWindowShow("ステージ23", "ツタンカー面_拡大");
            });
    }

    private void TenkeyCheck(List<int> pushedkey)
    {
        // Nothing is judged until three keys are in, so 5, 9 is still pending.
        if (pushedkey.Count == answers.Count)
        {
            if (MyExtention.ListEqual(pushedkey, answers))
            {
                ReceiveTenkey();
            }
            else
            {
                // Empties the list the keypad passed in, so the next attempt starts with no keys.
                pushedkey.Clear();
                up_tenkeyerror.IsActive = true;
                // Input is locked while the error lamp is lit; ITenkeyError turns the lamp off and
                // unlocks after one second.
                EventLock(true);
                StartCoroutine(ITenkeyError());
            }
        }
    }

    private IEnumerator ITenkeyError()
    {
        yield return CoroutineCommon.Wait(1f);

        up_tenkeyerror.IsActive = false;
        EventLock(false);
    }

    private void ReceiveTenkey()
    {
        // This lock is not released on the clear path.
        EventLock(true);
        up_tenkeyok.IsActive = true;
        StartCoroutine(IClearDoorDown());
    }

    private IEnumerator IClearDoorDown()
    {
        yield return CoroutineCommon.Wait(0.8f);

        // Close-ups are closed so the mask and door animation are visible.
        GetUpScreen.AllClose(false);

        bg_clearmask.IsActive = true;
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
               // The null check lets the clear proceed when no ad manager instance exists.
               if (Singleton<AdManager>.Instance != null)
               {
                   Singleton<AdManager>.Instance.BannerHide(string.Empty);
               }
               GetUIManager.GetStageClear.EventStart();
           });
    }

    public void OnBirdStatue()
    {
        GetUpScreen.Show("鳥の置物St23");
    }

    public void OnUpBirdStatue()
    {
        GetUpScreen.Show("鳥の置物入力St23");
    }

    public void OnStatue()
    {
        GetUpScreen.Show("ツタンカーメンSt23");
    }

    public void OnClearDoor()
    {
        if (!IsCleared)
        {
            GetUpScreen.Show("テンキーSt23");
        }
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

    private IEnumerator IMoveFade(int stagenum)
    {
        // The callback swaps rooms during the fade. 1 goes to the map-3 room, and 2 reloads this
        // stage's own room with IInit's settings. Any other value changes nothing, but input is
        // still unlocked.
        yield return CameraFade.Trans(0.4f,
            () =>
            {
                if (stagenum == 1)
                {
                    GetUIManager.GetMap.MapChange(3);
                    GetBgObj.ActiveStage("部屋02", "単独部屋02");
                    GetUIManager.ToolBar.MovedLocation("部屋02");

                    GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                    GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                    GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                }
                else if (stagenum == 2)
                {
                    GetUIManager.GetMap.MapChange(4);
                    GetBgObj.ActiveStage("部屋03", "単独部屋03");
                    GetUIManager.ToolBar.MovedLocation("部屋03");

                    GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                    GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                    GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                }
            });
        // Runs only after the fade coroutine completes, so taps are blocked for the whole
        // transition.
        EventLock(UI.ToolBarType.All, false);
    }
}
