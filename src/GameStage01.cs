/*
 * Runs stage 1. IInit looks up the room's background objects, hooks the clear door's finish event
 * and the statue arm's input callback, and attaches dialogue to up-screens. Arm input reaches
 * ArmMoveCheck, and a match with answers runs IArmDown, which plays the statue animation and sets
 * IsCleared. Only after that does a click on the clear door (OnClearDoor to EscapeDoorOpen) light
 * the lamp and play the door's "move" state. DoorFinished then leads through ClearMove to the
 * stage clear screen. Taking the second pottery item also writes a PlayerPrefs flag that
 * GameStage02 reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ステージ1
/// </summary>
public class GameStage01 : BaseGameManager
{
    /// <summary>
    /// 石像の背景オブジェクト
    /// </summary>
    private EscapeSystem.IObjEvent bg_statue;

    /// <summary>
    /// クリア扉開錠時ランプ
    /// </summary>
    private EscapeSystem.IObjEvent bg_clearlamp;

    /// <summary>
    /// クリア扉開錠時マスク
    /// </summary>
    private EscapeSystem.IObjEvent bg_clearmask;

    /// <summary>
    /// 砂埃
    /// </summary>
    private EscapeSystem.IObjEvent bg_sanddust;

    /// <summary>
    /// アイテムの土器02
    /// </summary>
    private EscapeSystem.IObjEvent bg_itemornament02;

    /// <summary>
    /// クリア扉
    /// </summary>
    private Animator cleardoor;

    /// <summary>
    /// トライ用の答え
    /// </summary>
    private List<int> answers;

    /// <summary>
    /// トライ用の答え
    /// </summary>
    public GameStage01()
    {
        // The arm input must equal this four-value sequence; ArmMoveCheck compares both the count
        // and the contents against it.
        answers = new List<int>() { 0, 1, 1, 2 };
    }

    /// <summary>
    /// ステージ初期化
    /// </summary>
    /// <returns></returns>
    protected override IEnumerator IInit()
    {
        // Waits for the base initialisation to complete before any of the lookups below.
        yield return StartCoroutine(base.IInit());
        GetUIManager.GetMap.MapChange(0);
        bg_statue = GetBgObj.GetBgObjEvent("単独部屋", "石像St01");
        bg_clearlamp = GetBgObj.GetBgObjEvent("単独部屋", "クリアランプ");
        bg_clearmask = GetBgObj.GetBgObjEvent("単独部屋", "クリアドアマスク");
        bg_sanddust = GetBgObj.GetBgObjEvent("単独部屋", "砂埃");
        bg_itemornament02 = GetBgObj.GetBgObjEvent("単独部屋", "アイテム土器02");
        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋", "クリアドア");
        // DoorFinished has no other caller in this class, so this registration is the only route
        // from the door animation to ClearMove.
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);
        StatueArm arm = GetUpScreen.GetUpObjComponent<StatueArm>("石像アップ", "石像入力");
        // ArmMoveCheck is the callback the arm component receives for its key lists.
        arm.Init(ArmMoveCheck);
        SetSerif();
    }

    /// <summary>
    /// フェード終了処理
    /// </summary>
    /// <returns></returns>
    protected override IEnumerator IFadeEnd()
    {
        yield return StartCoroutine(base.IFadeEnd());
        // Started rather than yielded, so the fade-end coroutine finishes without waiting for the
        // opening text.
        StartCoroutine(IEventStart());
    }

    /// <summary>
    /// 開始時イベント
    /// </summary>
    /// <returns></returns>
    private IEnumerator IEventStart()
    {
        yield return TextWindowShow("OP_ED1_ED2", "OP");
        // Once the opening text has been yielded on, the back, left and right arrows are all
        // switched off.
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
    }

    /// <summary>
    /// 脱出扉の開錠
    /// </summary>
    /// <param name="isfirst"></param>
    protected override void EscapeDoorOpen(bool isfirst = true)
    {
        // Clicks before the statue puzzle is solved do nothing, because IsCleared is set only at
        // the end of IArmDown.
        if (IsCleared)//クリア後のみ
        {
            ClearDoorDown();
        }
    }

    /// <summary>
    /// セリフ設定
    /// </summary>
    private void SetSerif()
    {
        EscapeSystem.UpObj statue = GetUpScreen.GetUpObj("石像アップ");
        statue.AddShowEvent(() => TextWindowShow("ステージ1", "腕の動く像"));
        EscapeSystem.UpObj floorpic = GetUpScreen.GetUpObj("床絵St01");
        floorpic.AddShowEvent(() => TextWindowShow("ステージ1", "壁画"));
        EscapeSystem.UpObj ornament02 = GetUpScreen.GetUpObj("土器02St02");
        // Uses the stage 2 text for this pottery, the same line GameStage02 attaches to this
        // up-screen.
        ornament02.AddShowEvent(() => TextWindowShow("ステージ2", "底面が円形の置物"));
    }

    /// <summary>
    /// クリア扉の開錠
    /// </summary>
    private void ClearDoorDown()
    {
        // Nothing in this class calls EventLock(false) after this point.
        EventLock(true);
        bg_clearlamp.IsActive = true;
        cleardoor.Play("move");
    }

    /// <summary>
    /// クリア扉の開錠後処理
    /// </summary>
    private void DoorFinished()
    {
        StartCoroutine(ClearMove());
    }

    /// <summary>
    /// クリア扉開錠後の次ステージ移行
    /// </summary>
    /// <returns></returns>
    private IEnumerator ClearMove()
    {
        // A 0.5 s pause, then a camera transition whose callback hides the ad banner when an
        // AdManager instance exists and starts the stage clear event.
        yield return CoroutineCommon.Wait(.5f);
        yield return CameraFade.Trans(1, 1, () =>
        {
            if (Singleton<AdManager>.Instance != null)
                Singleton<AdManager>.Instance.BannerHide(string.Empty);
            GetUIManager.GetStageClear.EventStart();
        });
    }

    /// <summary>
    /// 石像トライのチェック
    /// </summary>
    /// <param name="pushedkey"></param>
    private void ArmMoveCheck(List<int> pushedkey)
    {
        // The count check runs first, so a list of the wrong length never reaches ListEqual. For
        // example, {0,1,1} fails at once, and only a list ListEqual matches with {0,1,1,2} leads
        // to ReceiveArm. A wrong full-length answer is ignored here, with no reset.
        if (pushedkey.Count == answers.Count && MyExtention.ListEqual(pushedkey, answers))
        {
            ReceiveArm();
        }
    }

    /// <summary>
    /// 石像の正解時処理
    /// </summary>
    private void ReceiveArm()
    {
        EventLock(true);
        StartCoroutine(IArmDown());
    }

    /// <summary>
    /// 石像の正解処理
    /// </summary>
    /// <returns></returns>
    private IEnumerator IArmDown()
    {
        // After 0.5 s the up-screen is closed and the lock taken again. The statue then animates
        // with sand dust, and its IsColl is turned off.
        yield return new WaitForSeconds(.5f);
        GetUpScreen.Close();
        EventLock(true);
        bg_sanddust.IsActive = true;
        bg_statue.IsColl = false;
        bg_statue.GetObjComponent<Animation>().Play("StatueAnima");
        // After 3 s the dust is hidden, IsCleared opens the door path, the clear mask is shown and
        // the lock is released.
        yield return new WaitForSeconds(3f);
        bg_sanddust.IsActive = false;
        IsCleared = true;
        bg_clearmask.IsActive = true;
        EventLock(false);
    }

    /// <summary>
    /// 台座上壁画アップ時
    /// </summary>
    public void OnFloorPiture()
    {
        GetUpScreen.Show("床絵St01");
    }

    /// <summary>
    /// 石像台座クリック時
    /// </summary>
    public void OnStatue()
    {
        GetUpScreen.Show("石像アップ");
    }

    /// <summary>
    /// アイテムの土器02クリック時
    /// </summary>
    public void OnItemStatue02()
    {
        // The item is granted first, then its up-screen is shown and the background copy hidden.
        GetItem.ItemGet("item_02_ornament_02", "土器02St02", false);
        GetUpScreen.Show("土器02St02");
        bg_itemornament02.IsActive = false;
        // GameStage02 reads this flag at IInit; if it finds 1, it grants the same pottery and
        // deletes the key.
        PlayerPrefs.SetInt("アイテム土器取得", 1);
    }

    /// <summary>
    /// クリア扉クリック時
    /// </summary>
    public void OnClearDoor()
    {
        EscapeDoorOpen(true);
    }
}
