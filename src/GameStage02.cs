/*
 * Runs stage 2. IInit activates room 単独部屋02, looks up its objects, and hooks the door finish event
 * and the PillarPut callback. If GameStage01 left the pottery flag in PlayerPrefs, IInit also
 * grants that item and deletes the flag. A PillarPut key list equal to answers runs ReceivePillar
 * and then IPillarDown, which animates the pillar and sets IsCleared. After that, OnClearDoor
 * opens the door and DoorFinished leads to the stage clear screen. OnRoom02Door fades back to the
 * same room view IInit sets.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// ステージ2
/// </summary>
public class GameStage02 : BaseGameManager
{
    /// <summary>
    /// アイテム土器01
    /// </summary>
    private EscapeSystem.IObjEvent bg_itemornament01;

    /// <summary>
    /// アイテム土器02
    /// </summary>
    private EscapeSystem.IObjEvent bg_itemornament02;

    /// <summary>
    /// アイテム土器03
    /// </summary>
    private EscapeSystem.IObjEvent bg_itemornament03;

    /// <summary>
    /// 柱
    /// </summary>
    private EscapeSystem.IObjEvent bg_ornamentok;

    /// <summary>
    /// 柱の背景オブジェクト
    /// </summary>
    private EscapeSystem.IObjEvent bg_pillar;

    /// <summary>
    /// クリア扉開錠時マスク
    /// </summary>
    private EscapeSystem.IObjEvent bg_clearmask;

    /// <summary>
    /// 砂埃
    /// </summary>
    private EscapeSystem.IObjEvent bg_sanddust;

    /// <summary>
    /// クリア扉開錠時ランプ
    /// </summary>
    private EscapeSystem.IObjEvent bg_clearlamp;

    /// <summary>
    /// クリア扉
    /// </summary>
    private Animator cleardoor;

    /// <summary>
    /// 柱反転
    /// </summary>
    private bool pillar01 = false, pillar02 = false, pillar03 = false;

    /// <summary>
    /// トライ用の答え
    /// </summary>
    private List<int> answers;

    /// <summary>
    /// トライ用の答え
    /// </summary>
    public GameStage02()
    {
        // Three values, so PillarPutCheck passes only three-item lists that ListEqual matches with
        // {1, 2, 3}.
        answers = new List<int>() { 1, 2, 3 };
    }

    /// <summary>
    /// ステージ初期化
    /// </summary>
    /// <returns></returns>
    protected override IEnumerator IInit()
    {
        yield return StartCoroutine(base.IInit());
        GetUIManager.GetMap.MapChange(1);
        // The same room, map and arrow values reappear in IMoveFade, so returning by arrow
        // restores this exact view.
        GetBgObj.ActiveStage("単独部屋02", "単独部屋02");
        // Only the back arrow gets true as its second argument; left and right both get false.
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
        bg_itemornament01 = GetBgObj.GetBgObjEvent("単独部屋02", "アイテム土器01");
        // This object is looked up in 単独部屋01, while every other lookup here uses 単独部屋02.
        bg_itemornament02 = GetBgObj.GetBgObjEvent("単独部屋01", "アイテム土器02");
        bg_itemornament03 = GetBgObj.GetBgObjEvent("単独部屋02", "アイテム土器03");
        bg_ornamentok = GetBgObj.GetBgObjEvent("単独部屋02", "柱正解後");
        bg_pillar = GetBgObj.GetBgObjEvent("単独部屋02", "柱St02");
        bg_clearmask = GetBgObj.GetBgObjEvent("単独部屋02", "クリアドアマスク");
        bg_sanddust = GetBgObj.GetBgObjEvent("単独部屋02", "砂埃");
        bg_clearlamp = GetBgObj.GetBgObjEvent("単独部屋02", "クリアランプ");
        cleardoor = GetBgObj.GetBgObjEventComponent<Animator>("単独部屋02", "クリアドア");
        cleardoor.GetComponent<AddEventDelegate>().AddEvent(DoorFinished);
        PillarPut pillar = GetUpScreen.GetUpObjComponent<PillarPut>("柱St02", "柱マネージャ");
        pillar.Init(PillarPutCheck);
        // The flag is written by GameStage01.OnItemStatue02, and a value of 1 means the pottery
        // was taken there. In that case the background copy is hidden, the item is granted with
        // the same ids, and the key is deleted, so later stage 2 starts skip this. A missing key
        // reads as 0 and changes nothing.
        if (PlayerPrefs.GetInt("アイテム土器取得", 0) == 1)
        {
            bg_itemornament02.IsActive = false;
            GetItem.ItemGet("item_02_ornament_02", "土器02St02", false);
            PlayerPrefs.DeleteKey("アイテム土器取得");
        }
        SetSerif();
    }

    /// <summary>
    /// フェード終了処理
    /// </summary>
    /// <returns></returns>
    protected override IEnumerator IFadeEnd()
    {
		yield return StartCoroutine(base.IFadeEnd());
		// Re-applies the arrow states IInit sets once the base fade-end has completed.
		GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
		GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
		GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
    }

    /// <summary>
    /// 脱出扉の開錠
    /// </summary>
    /// <param name="isfirst"></param>
    protected override void EscapeDoorOpen(bool isfirst = true)
    {
        // IsCleared is set only at the end of IPillarDown, so earlier clicks do nothing.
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
        EscapeSystem.UpObj ornament01 = GetUpScreen.GetUpObj("土器01St02");
        ornament01.AddShowEvent(() => TextWindowShow("ステージ2", "底面が四角の置物"));
        EscapeSystem.UpObj ornament02 = GetUpScreen.GetUpObj("土器02St02");
        ornament02.AddShowEvent(() => TextWindowShow("ステージ2", "底面が円形の置物"));
        EscapeSystem.UpObj ornament03 = GetUpScreen.GetUpObj("土器03St02");
        ornament03.AddShowEvent(() => TextWindowShow("ステージ2", "底面が三角の置物"));
        EscapeSystem.UpObj pillar = GetUpScreen.GetUpObj("柱St02");
        pillar.AddShowEvent(() => TextWindowShow("ステージ2", "台座"));
    }

    /// <summary>
    /// クリア扉の開錠
    /// </summary>
    private void ClearDoorDown()
    {
        // This lock is not released anywhere later in this class.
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
        // Same sequence as stage 1: a 0.5 s wait, then a transition that hides the banner if an
        // AdManager exists and starts the stage clear event.
        yield return CoroutineCommon.Wait(.5f);
        yield return CameraFade.Trans(1, 1, () =>
        {
            if (Singleton<AdManager>.Instance != null)
                Singleton<AdManager>.Instance.BannerHide(string.Empty);
            GetUIManager.GetStageClear.EventStart();
        });
    }

    /// <summary>
    /// 柱トライのチェック
    /// </summary>
    /// <param name="pushedkey"></param>
    private void PillarPutCheck(List<int> pushedkey)
    {
        // For example, {1, 2} fails the count check; {1, 3, 2} passes it but still has to satisfy
        // ListEqual. A failing result is ignored with no reset.
        if (pushedkey.Count == answers.Count && MyExtention.ListEqual(pushedkey, answers))//柱の正解
        {
            ReceivePillar();
        }
    }

    /// <summary>
    /// 柱の正解時処理
    /// </summary>
    private void ReceivePillar()
    {
        EventLock(true);
        // The post-solve object is shown at once, before the 0.5 s wait in IPillarDown.
        bg_ornamentok.IsActive = true;
		StartCoroutine(IPillarDown());
    }

    /// <summary>
    /// 柱の正解処理
    /// </summary>
    /// <returns></returns>
    private IEnumerator IPillarDown()
    {
        yield return new WaitForSeconds(.5f);
        // The text window is closed along with the up-screen, since SetSerif makes the pedestal
        // up-screen open a text window when shown.
        GetUIManager.GetTextWindow.OnClose();
        GetUpScreen.Close();
        EventLock(true);
        bg_sanddust.IsActive = true;
        // With the pillar's IsColl off, its animation and the sand dust run for 3 s before
        // IsCleared is set, the mask shown and the lock released.
        bg_pillar.IsColl = false;
        bg_pillar.GetObjComponent<Animation>().Play("PillarAnima");
        yield return new WaitForSeconds(3f);
        bg_sanddust.IsActive = false;
        IsCleared = true;
        bg_clearmask.IsActive = true;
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
    /// 土器1ボタン
    /// </summary>
    public void OnItemStatue01()
    {
        // Each OnItemStatue handler grants an item, shows its up-screen and hides its background
        // copy; only stage 1's version also writes the PlayerPrefs flag.
        GetItem.ItemGet("item_02_ornament_01", "土器01St02", false);
        GetUpScreen.Show("土器01St02");
        bg_itemornament01.IsActive = false;
    }

    /// <summary>
    /// 土器1クリック時
    /// </summary>
    public void OnUpItemStatue01()
    {
        // For each of the three pottery pieces, SelectShow is called before Show with the same 下
        // tag.
        GetUpScreen.SelectShow("土器01下St02");
        GetUpScreen.Show("土器01下St02");
    }

    /// <summary>
    /// 土器2ボタン
    /// </summary>
    public void OnItemStatue02()
    {
        GetItem.ItemGet("item_02_ornament_02", "土器02St02", false);
        GetUpScreen.Show("土器02St02");
        bg_itemornament02.IsActive = false;
    }

    /// <summary>
    /// 土器2クリック時
    /// </summary>
    public void OnUpItemStatue02()
    {
        GetUpScreen.SelectShow("土器02下St02");
        GetUpScreen.Show("土器02下St02");
    }

    /// <summary>
    /// 土器3ボタン
    /// </summary>
    public void OnItemStatue03()
    {
        GetItem.ItemGet("item_02_ornament_03", "土器03St02", false);
        GetUpScreen.Show("土器03St02");
        bg_itemornament03.IsActive = false;
    }

    /// <summary>
    /// 土器3クリック時
    /// </summary>
    public void OnUpItemStatue03()
    {
        GetUpScreen.SelectShow("土器03下St02");
        GetUpScreen.Show("土器03下St02");
    }

    /// <summary>
    /// 台座クリック時
    /// </summary>
    public void OnPillar()
    {
        GetUpScreen.Show("柱St02");
    }

    /// <summary>
    /// クリア扉クリック時
    /// </summary>
    public void OnClearDoor()
    {
        EscapeDoorOpen(true);
    }

    //☟任意追加
    /// <summary>
    /// 下矢印クリック時
    /// </summary>
    public void OnRoom02Door()
    {
        // All toolbar types stay locked until the transition in IMoveFade has finished.
        EventLock(UI.ToolBarType.All, true);
        StartCoroutine(IMoveFade());
    }

    /// <summary>
    /// フェード挟んで移動
    /// </summary>
    /// <returns></returns>
    private IEnumerator IMoveFade()
    {
        // The 0.4 s transition's callback resets the map, room, toolbar location and arrows to
        // their IInit values; the lock is released only after Trans has been yielded on.
        yield return CameraFade.Trans(0.4f, () =>
        {
            GetUIManager.GetMap.MapChange(1);
            GetBgObj.ActiveStage("単独部屋02", "単独部屋02");
            GetUIManager.ToolBar.MovedLocation("単独部屋02");
            GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
            GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
            GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
        });
        EventLock(UI.ToolBarType.All, false);
    }
}
