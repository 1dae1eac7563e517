/*
 * Runs stage 3, with objects in a central room and a right room. A correct StatueHigher sequence
 * sets the Session flag 点火 and shows the pillar fire, and only with that flag can OnFireWood grant
 * the torch, once. Using the torch on the vine in OnVine plays the fire effects and, 4 s later,
 * sets IsCleared. The clear door can then be opened, and DoorFinished leads to the stage clear
 * screen. IMoveFade moves between the stage 2 room and this stage's central room.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ステージ3
/// </summary>
public class GameStage03 : BaseGameManager
{
    /// <summary>
    /// ツタの背景オブジェクト
    /// </summary>
    private EscapeSystem.IObjEvent bg_vine;

    /// <summary>
    /// 松明がついた柱の背景オブジェクト
    /// </summary>
    private EscapeSystem.IObjEvent bg_pillarfire;

    /// <summary>
    /// クリア扉開錠時ランプ
    /// </summary>
    private EscapeSystem.IObjEvent bg_clearlamp;

    /// <summary>
    /// ツタに火がついた背景オブジェクト
    /// </summary>
    private EscapeSystem.IObjEvent bg_vinefire;

    /// <summary>
    /// クリア扉開錠時マスク
    /// </summary>
    private EscapeSystem.IObjEvent bg_clearmask;

    /// <summary>
    /// 松明
    /// </summary>
    private EscapeSystem.IObjEvent bg_wood;

    /// <summary>
    /// クリア扉
    /// </summary>
    private Animator cleardoor;

    /// <summary>
    /// トライ用の答え
    /// </summary>
    private List<int> answers;

    /// <summary>
    /// 松明を手にしたかのフラグ
    /// </summary>
    private bool firewoodget = false;

    /// <summary>
    /// トライ用の答え
    /// </summary>
    public GameStage03()
    {
        // Four values, so HighMoveCheck passes only four-item lists that ListEqual matches with
        // {3, 1, 2, 0}.
        answers = new List<int>() { 3, 1, 2, 0 };
    }

    /// <summary>
    /// ステージ初期化
    /// </summary>
    /// <returns></returns>
    protected override IEnumerator IInit()
    {
        yield return StartCoroutine(base.IInit());
        // Map 3 and room 部屋/中央部屋 are the values IMoveFade uses for case 2, so the right arrow
        // returns to this view.
        GetUIManager.GetMap.MapChange(3);
        GetUIManager.ToolBar.MovedLocation("部屋");
        GetBgObj.ActiveStage("部屋", "中央部屋");
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
        bg_vine = GetBgObj.GetBgObjEvent("中央部屋", "ツタSt03");
        // The pillar fire and the firewood are looked up in 右部屋; every other object is in 中央部屋.
        bg_pillarfire = GetBgObj.GetBgObjEvent("右部屋", "柱炎St03");
        bg_clearlamp = GetBgObj.GetBgObjEvent("中央部屋", "クリアランプ");
        bg_vinefire = GetBgObj.GetBgObjEvent("中央部屋", "松明使用後");
        bg_clearmask = GetBgObj.GetBgObjEvent("中央部屋", "クリアドアマスク");
        bg_wood = GetBgObj.GetBgObjEvent("右部屋", "蒔St03");
        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("中央部屋", "クリアドア");
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);
        StatueHigher statue = GetBgObj.GetBgObjEventComponent<StatueHigher>("右部屋", "石像St03");
        // HighMoveCheck is the callback for this statue component, which is taken from a
        // background object rather than an up-screen.
        statue.Init(HighMoveCheck);
        SetSerif();
    }

	/// <summary>
    /// フェード終了処理
    /// </summary>
    /// <returns></returns>
    protected override IEnumerator IFadeEnd()
    {
		yield return StartCoroutine(base.IFadeEnd());
		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
    }

    /// <summary>
    /// 脱出扉の開錠
    /// </summary>
    /// <param name="isfirst"></param>
    protected override void EscapeDoorOpen(bool isfirst = true)
    {
        // IsCleared is set only in IEventFinished, after the vine has burned.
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
        EscapeSystem.UpObj firewood = GetUpScreen.GetUpObj("アイテム松明St03");
        firewood.AddShowEvent(() => TextWindowShow("ステージ3", "松明"));
        EscapeSystem.UpObj picture = GetUpScreen.GetUpObj("壁絵St03");
        picture.AddShowEvent(() => TextWindowShow("ステージ3", "壁画"));
        EscapeSystem.UpObj floorpic = GetUpScreen.GetUpObj("床絵St01");
        // Reuses the stage 1 floor-picture text for the same up-screen.
        floorpic.AddShowEvent(() => TextWindowShow("ステージ1", "壁画"));
    }

    /// <summary>
    /// クリア扉の開錠
    /// </summary>
    private void ClearDoorDown()
    {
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
    private void HighMoveCheck(List<int> pushedkey)
    {
        // For example, {3, 1, 2} fails the count check and is ignored; only a four-item list that
        // ListEqual accepts runs ReceiveHigh.
        if (pushedkey.Count == answers.Count && MyExtention.ListEqual(pushedkey, answers))
        {
            ReceiveHigh();
        }
    }

    /// <summary>
    /// 石像の正解時処理
    /// </summary>
    private void ReceiveHigh()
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
        yield return new WaitForSeconds(.5f);
        // Solving the statue only sets 点火 and shows the pillar fire. It does not set IsCleared,
        // and the lock is released 1 s later.
        Session.SetBoolean("点火", true);
        EventLock(true);
        bg_pillarfire.IsActive = true;
        yield return new WaitForSeconds(1f);
        EventLock(false);
    }

    /// <summary>
    /// 台座上壁画クリック時
    /// </summary>
    public void OnFloorPiture()
    {
        GetUpScreen.Show("床絵St01");
    }

    /// <summary>
    /// 壁画クリック時
    /// </summary>
    public void OnPicture()
    {
        GetUpScreen.Show("壁絵St03");
    }

    /// <summary>
    /// 松明クリック時
    /// </summary>
    public void OnFireWood()
    {
        // Requires 点火 from IArmDown, so clicks before the statue is solved do nothing. firewoodget
        // limits the pickup to once, after which the pillar fire and wood objects are hidden.
        if (Session.GetBoolean("点火", false) && !firewoodget)
        {
            GetItem.ItemGet("item_03_firewood", "アイテム松明St03", false);
			GetUpScreen.Show("アイテム松明St03");
            firewoodget = true;
            bg_pillarfire.IsActive = false;
            bg_wood.IsActive = false;
        }
    }

    /// <summary>
    /// 自分の部屋ツタクリック時
    /// </summary>
    public void OnVine()
    {
        // The Session key is the same tag passed to ItemGet for the torch. Without it, only the
        // vine text is shown.
        if (Session.GetBoolean("アイテム松明St03", false))
        {
            GetItem.ItemUsed("アイテム松明St03");
            GetUIManager.GetTextWindow.OnClose();
            EventLock(true);
            // Fades the vine out, plays the fire-line animation and the flame sound, then hands
            // over to IEventFinished.
            bg_vine.GetObjComponent<TweenAlpha>().PlayForward();
            bg_vinefire.GetObjComponent<Animator>().Play("FireLineAnima");
            AudioController.Play("flame");
            StartCoroutine(IEventFinished());
        }
        else
        {
            TextWindowShow("ステージ3", "扉の蔓");
        }
    }

    /// <summary>
    /// ツタのイベント処理
    /// </summary>
    /// <returns></returns>
    private IEnumerator IEventFinished()
    {
        // After 4 s the vine is hidden and IsCleared set; the lock taken in OnVine is released
        // only here.
        yield return CoroutineCommon.Wait(4f);
        bg_vine.IsActive = false;
        IsCleared = true;
        bg_clearmask.IsActive = true;
        EventLock(false);
    }

    /// <summary>
    /// 自分の部屋の下矢印クリック時
    /// </summary>
    public void OnRoom02Door()
    {
        EventLock(UI.ToolBarType.All, true);
        // 1 moves to the stage 2 room; OnRoom03Door passes 2 to return to the central room.
        StartCoroutine(IMoveFade(1));
    }

    /// <summary>
    /// 自分の部屋の右矢印クリック時
    /// </summary>
    public void OnRoom03Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(2));
    }

    /// <summary>
    /// フェード挟んで移動
    /// </summary>
    /// <returns></returns>
    private IEnumerator IMoveFade(int stagenum)
    {
        // A stagenum other than 1 or 2 still runs the 0.4 s fade but changes nothing, and the lock
        // is released either way.
        yield return CameraFade.Trans(0.4f, () =>
        {
            if (stagenum == 1)
            {
                GetUIManager.GetMap.MapChange(1);
                GetBgObj.ActiveStage("単独部屋02", "単独部屋02");
                GetUIManager.ToolBar.MovedLocation("単独部屋02");
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (stagenum == 2)
            {
                GetUIManager.GetMap.MapChange(3);
                GetBgObj.ActiveStage("部屋", "中央部屋");
                GetUIManager.ToolBar.MovedLocation("部屋");
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
        });
        EventLock(UI.ToolBarType.All, false);
    }

    //☟任意追加
    /// <summary>
    /// クリア扉クリック時
    /// </summary>
    public void OnClearDoor()
    {
        EscapeDoorOpen(true);
    }
}
