/*
 * Runs stage 4 across a central, left and right room. The scoop from the right room lets OnUpSand
 * dig the sand pile, which reveals the object that OnUpSandAfter turns into the ocarina item.
 * Ocarina input reaches OcarinaCheck. While the central room is shown, a five-value list matching
 * answers runs IOcarinaAfter, which lights the lamp and plays the door's move state directly, and
 * DoorFinished then leads to the stage clear screen. Clicking the door itself does nothing,
 * because EscapeDoorOpen returns at once. IMoveFade covers moves to the rooms of stages 2, 3 and
 * 4.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ステージ4
/// </summary>
public class GameStage04 : BaseGameManager
{
    /// <summary>
    /// アイテムスコップの背景オブジェクト
    /// </summary>
    private EscapeSystem.IObjEvent bg_itemscop;

    /// <summary>
    /// 砂山の背景オブジェクト
    /// </summary>
    private EscapeSystem.IObjEvent bg_sand01;

    /// <summary>
    /// 砂山削りきりの背景オブジェクト
    /// </summary>
    private EscapeSystem.IObjEvent bg_sand02;

    /// <summary>
    /// クリア扉開錠時ランプ
    /// </summary>
    private EscapeSystem.IObjEvent bg_clearlamp;

    /// <summary>
    /// オカリナアイテム
    /// </summary>
    private EscapeSystem.IObjEvent up_itemocarina;

    /// <summary>
    /// 砂山後の演出用アップ
    /// </summary>
    private EscapeSystem.IObjEvent up_sandafter;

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
	public GameStage04()
	{
        // Five values, with 0 appearing twice; OcarinaCheck compares only lists of exactly five.
        answers = new List<int>() { 0, 4, 5, 0, 3 };
	}

    /// <summary>
    /// ステージ初期化
    /// </summary>
    /// <returns></returns>
    protected override IEnumerator IInit()
    {
        yield return StartCoroutine(base.IInit());
        // Map 6 and room 部屋02/中央部屋02 are the same values IMoveFade uses for case 3.
        GetUIManager.GetMap.MapChange(6);
        GetUIManager.ToolBar.MovedLocation("部屋02");
        GetBgObj.ActiveStage("部屋02", "中央部屋02");
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
        bg_itemscop = GetBgObj.GetBgObjEvent("右部屋02", "アイテムスコップSt04");
        // This object and the ocarina come from the 砂山St04 up-screen, not the background, through
        // GetUpObjEvent.
        up_sandafter = GetUpScreen.GetUpObjEvent("砂山St04", "砂山後");
        bg_clearlamp = GetBgObj.GetBgObjEvent("中央部屋02", "クリアランプ");
        up_itemocarina = GetUpScreen.GetUpObjEvent("砂山St04", "オカリナ");
        bg_sand01 = GetBgObj.GetBgObjEvent("左部屋02", "砂山St04");
        bg_sand02 = GetBgObj.GetBgObjEvent("左部屋02", "砂山後St04");
        OcarinaInput ocarina = GetUpScreen.GetUpObjComponent<OcarinaInput>("アイテムオカリナSt04", "オカリナマネージャ");
        // OcarinaCheck is the callback the ocarina input component receives.
        ocarina.Init(OcarinaCheck);
        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("中央部屋02", "クリアドア");
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);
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
        // The door opens only through IOcarinaAfter, so clicks on it never open it; IsCleared is
        // not read anywhere in this class.
        return;
    }

    /// <summary>
    /// セリフ設定
    /// </summary>
    private void SetSerif()
    {
        EscapeSystem.UpObj scop = GetUpScreen.GetUpObj("アイテムスコップSt04");
        scop.AddShowEvent(() => TextWindowShow("ステージ4", "スコップ"));
        EscapeSystem.UpObj sand = GetUpScreen.GetUpObj("砂山St04");
        sand.AddShowEvent(() => TextWindowShow("ステージ4", "砂山"));
        EscapeSystem.UpObj ocarina = GetUpScreen.GetUpObj("アイテムオカリナSt04");
        ocarina.AddShowEvent(() =>
            {
                // The ocarina text depends on the Session flag オカリナ砂取れた, which nothing in this
                // class sets.
                if (Session.GetBoolean("オカリナ砂取れた", false))
                    TextWindowShow("ステージ4", "オカリナ");
                else
                    TextWindowShow("ステージ4", "砂のつまったオカリナ");
            });
        EscapeSystem.UpObj floorpic = GetUpScreen.GetUpObj("床絵St01");
        floorpic.AddShowEvent(() => TextWindowShow("ステージ1", "壁画"));
    }

    /// <summary>
    /// アップアイテムからのイベント処理
    /// </summary>
    /// <param name="itemuptag">アップ画像のタグ</param>
    protected override void ItemUpEvent(string itemuptag)
    {
        // When ItemUpEvent gets the ocarina's tag, the same component hooked in IInit is
        // re-initialised through OcarinaInit.
        if (itemuptag == "アイテムオカリナSt04")
        {
            OcarinaInput ocarina = GetUpScreen.GetUpObjComponent<OcarinaInput>("アイテムオカリナSt04", "オカリナマネージャ");
            ocarina.OcarinaInit();
        }
    }

	/// <summary>
	/// オカリナの音のトライチェック
	/// </summary>
	/// <param name="pushedkey"></param>
	private void OcarinaCheck(List<int> pushedkey)
	{
        // Input counts only while the background name contains 中央部屋02. At five values the list is
        // compared: a match runs ReceiveOcarina, and a mismatch clears the list passed in. For
        // example, {0, 4, 5, 0, 2} is cleared, while {0, 4, 5} or a six-value list is left as is.
        if (GetBgObj.GetBgName.Contains("中央部屋02") && pushedkey.Count == answers.Count)
        {
            if (MyExtention.ListEqual(pushedkey, answers))
                ReceiveOcarina();
            else
                pushedkey.Clear();
        }
	}

	/// <summary>
	/// オカリナのトライ正解処理
	/// </summary>
	private void ReceiveOcarina()
	{
        EventLock(true);
        StartCoroutine(IOcarinaAfter());
	}

	/// <summary>
	/// オカリナ正解アップ後処理
	/// </summary>
	/// <returns></returns>
	private IEnumerator IOcarinaAfter()
	{
        // After 1.5 s all up-screens and the text window are closed, the lamp is lit and the
        // door's move state played; these are the steps ClearDoorDown takes in the other stages.
        yield return CoroutineCommon.Wait(1.5f);
        GetUpScreen.AllClose(false);
        GetUIManager.GetTextWindow.OnClose();
        bg_clearlamp.IsActive = true;
        EventLock(true);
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

    //☟アイテム
    /// <summary>
    /// アイテムスコップクリック時
    /// </summary>
    public void OnScop()
    {
        GetItem.ItemGet("item_04_scoop", "アイテムスコップSt04", false);
        GetUpScreen.Show("アイテムスコップSt04");
        bg_itemscop.IsActive = false;
    }

    /// <summary>
    /// 砂山クリック時
    /// </summary>
    public void OnSand()
    {
        GetUpScreen.Show("砂山St04");
    }

    /// <summary>
    /// アップの砂山クリック時
    /// </summary>
    public void OnUpSand()
    {
        // The Session key matches the scoop's ItemGet tag, and without it the click does nothing.
        // With it, the scoop is used, the 砂山後 up-screen object is shown and the background sand is
        // swapped for its dug version.
        if (Session.GetBoolean("アイテムスコップSt04", false))
        {
            GetItem.ItemUsed("アイテムスコップSt04");
            up_sandafter.IsActive = true;
            bg_sand01.IsActive = false;
            bg_sand02.IsActive = true;
        }
    }

    /// <summary>
    /// 砂山後クリック時
    /// </summary>
    public void OnUpSandAfter()
    {
        // Reached through the 砂山後 object that OnUpSand makes visible; the ocarina is granted under
        // item_04_whistle.
        GetItem.ItemGet("item_04_whistle", "アイテムオカリナSt04", false);
        GetUpScreen.Show("アイテムオカリナSt04");
        up_itemocarina.IsActive = false;
    }

    //☟アップイベント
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

    //☟任意追加
    /// <summary>
    /// 部屋2の下矢印クリック時
    /// </summary>
    public void OnRoom02Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(1));
    }

    /// <summary>
    /// 部屋2の右矢印クリック時
    /// </summary>
    public void OnRoom03Door()
    {
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(2));
    }

    /// <summary>
    /// 部屋4の左矢印クリック時
    /// </summary>
    public void OnRoom04Door()
    {
        // 3 returns to this stage's central room, while 1 and 2 reach the rooms that GameStage02
        // and GameStage03 set up.
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade(3));
    }

    /// <summary>
    /// フェード挟んで移動
    /// </summary>
    /// <returns></returns>
    private IEnumerator IMoveFade(int stagenum)
    {
        // Each case repeats the map, room, toolbar location and arrow settings of the matching
        // stage's IInit. Any other value changes nothing, but the lock is still released
        // afterwards.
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
            else if (stagenum == 3)
            {
                GetUIManager.GetMap.MapChange(6);
                GetBgObj.ActiveStage("部屋02", "中央部屋02");
                GetUIManager.ToolBar.MovedLocation("部屋02");
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
        });
        EventLock(UI.ToolBarType.All, false);
    }
}
