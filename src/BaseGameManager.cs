/*
 * Runs the game's startup sequence and then acts as the hub for room navigation, input locking,
 * items, text and the escape door. Start loads the session save, initialises optional ad
 * singletons, loads the stage scenes, awaits IInit (which finds and initialises each child
 * manager, most of them only if found) and then IFadeEnd, which waits for the camera fade and sets
 * IsInit so that Update begins forwarding input. The back arrow (BackArrowAction) and the closing
 * of all up screens (UpScreenBackEvent) each choose what to do from the active scene ID, read in
 * five-ID bands 1–5, 6–10, 11–15, 16–20 and 21–25, together with the current background tag.
 * BackArrowAction locks input and starts IMoveFade, which switches map, background and arrows
 * inside a CameraFade transition and unlocks input when that transition ends. Empty virtual hooks
 * such as ItemUpEvent and ReceiveResult are left for derived managers.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.UI;
using EscapeSystem;
using GameExtention;
using TranslateAppUtility;
using UI;

/// <summary>
/// ゲームマネージャーのクラス
/// 
/// ゲーム状態を管理する
/// ゲーム全体で使われるカメラの管理をおこなう
/// 
/// 2017.0809 作成
/// 2018.0202 仕様変更
/// 2018.0308 カメラ・Resources周りの仕様変更
/// 
/// </summary>
public class BaseGameManager : Singleton<BaseGameManager>
{
    #region InitStatus

    /// <summary>
    /// Becomes true only as the last step of IFadeEnd and is not cleared again in this class;
    /// Update returns early while it is false, so InputUpdate is never called on an input manager
    /// that has not yet been found and initialised.
    /// </summary>
    public bool IsInit { get; private set; }

    #endregion

    #region PublicManager

    /// <summary>
    /// UIを管理するクラス
    /// </summary>
    public UIManager GetUIManager { get; private set; }
    /// <summary>
    /// カメラを管理するクラス
    /// </summary>
    public CameraController GetCameraCon { get; private set; }
    /// <summary>
    /// UIの入力を管理するクラス
    /// </summary>
    public InputEventTrigger GetInputEvent { get; private set; }
    /// <summary>
    /// 背景オブジェクトを管理するクラス
    /// </summary>
    public BgObjManager GetBgObj { get; private set; }
    /// <summary>
    /// 上画面を管理するクラス
    /// </summary>
    public UpScreenManager GetUpScreen { get; private set; }
    /// <summary>
    /// アイテムを管理するクラス
    /// </summary>
    public ItemManager GetItem { get; private set; }
    /// <summary>
    /// 共通の処理をまとめたクラス
    /// </summary>
    public CommonMethod GetCommonMethod { get; private set; }
    /// <summary>
    /// 参照物を管理するクラス
    /// </summary>
    protected ObjReferenceGroup GetObjReference { get; private set; }

    #endregion

    #region Puzzlestatus

    /// <summary>
    /// ポーズ状態を保持するフラグ
    /// </summary>
    public bool IsPause { get; private set; }
    /// <summary>
    /// ゲームクリア状態を保持するフラグ
    /// </summary>
    public bool IsCleared { get; protected set; }

    /// <summary>
    /// 脱出ドアを管理するクラス
    /// </summary>
    protected EscapeSystem.ObjReference.EscapeDoor GetDoor { get; private set; }
    /// <summary>
    /// 脱出ドアの開けるイベントを保持するコールーチン
    /// </summary>
    protected IEnumerator escapedoor_event;

    #endregion

    //------------------------------------------------

    private void OnDestroy()
    {
        // セッションの削除
        Session.AllDelete();
        // 解放処理の実施
        System.GC.Collect();
        // アセットの解放
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 起動メソッド
    /// </summary>
    /// <returns></returns>
    private IEnumerator Start()
    {
        // セッションセーブを読み込む
        yield return LoadXmlUtility.ILoad();

        // Waits one extra frame after the save load completes before the ad singletons are
        // initialised.
        yield return null;

        // 全面広告の初期化
        if (AdInterstitial.Instance != null)
        {
            // Both ad singletons are optional: when an instance is missing, its Init is skipped
            // and startup goes on without it.
            AdInterstitial.Instance.Init();
        }

        // 追加の広告のインスタンスを初期化
        if (AdManager.Instance != null)
        {
            // AdManager is checked again on its own later, because the banner calls below also
            // depend on it.
            AdManager.Instance.Init();
        }

        // ステージ用のシーンを読み込む
        yield return SceneMerge.LoadScenes();

        // コルーチンをスタートする
        yield return StartCoroutine(IInit());
        // フェードを終了する
        yield return StartCoroutine(IFadeEnd());

        // The scene ID is read only after the stage scenes are loaded and initialisation and fade
        // have both finished, so it reflects the merged stage scene.
        int stageid = SceneMerge.GetActiveSceneID();

        // バナー広告の表示
        if (AdManager.Instance != null)
        {
            // Both banners are shown first; for one scene ID the top banner is then hidden again,
            // leaving only the lower banner visible there.
            AdManager.Instance.BannerShow("上段バナー");
            AdManager.Instance.BannerShow("下段バナー");
            // Logs the active scene ID at every start in which AdManager exists.
            Debug.Log(stageid);
            // For scene ID 13 the top banner is hidden right after being shown; every other ID
            // keeps both banners.
            if (stageid == 13)
            {
                AdManager.Instance.BannerHide("上段バナー");
            }
        }
    }

    /// <summary>
    /// An override that does not call base.Update loses both the IsInit guard and the per-frame
    /// input forwarding.
    /// </summary>
    protected virtual void Update()
    {
        // Until IFadeEnd has finished, no input is processed, even though Update already runs
        // every frame.
        if (!IsInit)
        {
            return;
        }

        // ポイントイベントをまとめたメソッド
        GetInputEvent.InputUpdate();
    }

    /// <summary>
    /// 初期化のコールーチン
    /// get Manager・処理をまとめる
    /// </summary>
    /// <returns></returns>
    protected virtual IEnumerator IInit()
    {
        // Managers are looked up among this object's children with includeInactive set to true, so
        // disabled child objects are found too; each Init runs only when its manager exists.
        GetCommonMethod = transform.GetComponentInChildren<CommonMethod>(true);
        if (GetCommonMethod != null)
        {
            // Every manager receives the singleton Instance so that it can call back into this
            // class.
            GetCommonMethod.Init(Instance);
        }

        // The camera controller is initialised before the background and UI, and IFadeEnd later
        // uses its background camera.
        GetCameraCon = transform.GetComponentInChildren<CameraController>(true);
        if (GetCameraCon != null)
        {
            GetCameraCon.Init();
        }

        // Background objects are found here; BgMovedEvent, EventLock and IMoveFade all use this
        // reference afterwards.
        GetBgObj = transform.GetComponentInChildren<BgObjManager>(true);
        if (GetBgObj != null)
        {
            // BgObjManager.Init is itself a coroutine and is awaited, so the UI and every later
            // manager start only after the background objects finish setting up.
            yield return StartCoroutine(GetBgObj.Init());
        }

        // The UI is not a child of this object: it is looked up in the scene named "UI", which
        // SceneMerge.LoadScenes must already have loaded, so IInit must run after that load in
        // Start.
        var ui_scene = SceneMerge.GetScene("UI");
        // Only root objects of that scene are searched, and the name must equal "UI Root" exactly;
        // FirstOrDefault gives null when none matches.
        var uiobj = ui_scene.GetRootGameObjects().Where(
            obj => obj.name == "UI Root").FirstOrDefault();
        // When no root object matches, GetUIManager is left unset and the UI Init and toolbar
        // delegate below are skipped.
        if (uiobj != null)
            GetUIManager  = uiobj.GetComponent<UIManager>();
        if (GetUIManager != null)
        {
            // After the UI is initialised, the toolbar's background-move delegate is pointed at
            // BgMovedEvent, so each background change updates the map.
            GetUIManager.Init(Instance);
            // バーのイベント
            GetUIManager.ToolBar.SetBgMoveDelegate(BgMovedEvent);
        }

        // The up-screen manager set here is the one whose OnAllClose GameInit later wires to
        // UpScreenBackEvent.
        GetUpScreen = transform.GetComponentInChildren<UpScreenManager>(true);
        if (GetUpScreen != null)
        {
            GetUpScreen.Init(Instance);
        }

        // The input trigger found here is the one Update drives each frame through InputUpdate
        // once IsInit is true.
        GetInputEvent = transform.GetComponentInChildren<InputEventTrigger>(true);
        if (GetInputEvent != null)
        {
            GetInputEvent.Init(Instance);
        }

        // ItemUpEvent is handed to the item manager as a callback; the base version is empty, so
        // only derived managers react to it.
        GetItem = transform.GetComponentInChildren<ItemManager>(true);
        if (GetItem != null)
        {
            GetItem.Init(Instance, ItemUpEvent);
        }

        // Unlike the other lookups, this one uses GetComponent, so the reference group must sit on
        // this same object, not on a child; GameInit depends on finding it.
        GetObjReference = transform.GetComponent<ObjReferenceGroup>();
        if (GetObjReference != null)
        {
            GetObjReference.Init(Instance);
        }

        // The escape door is optional here; IEscapeDoorOpen later calls Open on this reference.
        GetDoor = transform.GetComponentInChildren<EscapeSystem.ObjReference.EscapeDoor>(true);
        if (GetDoor != null) GetDoor.Init(Instance);

        // マップのイニット
        GetUIManager.GetMap.InitMap();

        // ゲーム開始時の処理
        GameInit();

        // Waits one frame before control returns to Start, which then runs IFadeEnd.
        yield return null;
    }

    /// <summary>
    /// フェードを終了して開始する
    /// </summary>
    protected virtual IEnumerator IFadeEnd()
    {
        // Releases the fade lock, then waits until CameraFade reports that it is no longer active
        // before the game is made playable.
        CameraFade.IsFadeLock = false;

        yield return new WaitWhile(() => CameraFade.IsActive);

        // These steps run only after the fade has finished: the background camera's image effect
        // is switched and the bottom toolbar is enabled and switched.
        GetCameraCon.GetBgCamera.ImageEffectSwitch();
        GetUIManager.ToolBar.IsToolBarActive(ToolBarType.Bottom, true);
        GetUIManager.ToolBar.BottombarActiveSwitch();

        // Set last on purpose, so Update starts forwarding input only once the UI is visible and
        // active.
        IsInit = true;

        // Ends the coroutine; Start resumes and goes on to the banner handling.
        yield break;
    }

    /// <summary>
    /// シーンが中断されたとき
    /// </summary>
    /// <param name="pauseStatus"></param>
    private void OnApplicationPause(bool pauseStatus)
    {
        // On pause, only the flag is set; the ad is shown on the resume that follows.
        if (pauseStatus)
        {
            // A repeated pause notification while IsPause is already true changes nothing.
            if (!IsPause)
            {
                // ポーズ状態にする
                IsPause = true;
            }
        }
        else
        {
            // A full-screen ad is shown only when resuming from a recorded pause: background →
            // IsPause true; foreground → IsPause false and one ad shown. A resume with IsPause
            // already false shows no ad.
            if (IsPause)
            {
                // ポーズ状態ではない
                IsPause = false;

                // With no AdInterstitial instance, the pause flag is still cleared but no ad is
                // shown.
                if (AdInterstitial.Instance != null)
                {
                    // 全面広告の表示
                    AdInterstitial.Instance.FullScreenAdShow();
                }
            }
        }        
    }

    /// <summary>
    /// ゲームの初期設定
    /// </summary>
    private void GameInit()
    {
        // Runs as the last step of IInit; when either CommonMethod or ObjReferenceGroup was not
        // found, it returns early and OnAllClose is not assigned, so closing the up screens then
        // does not reset the arrows.
        if (GetCommonMethod == null || GetObjReference == null)
        {
            return;
        }

        // 上画面を閉じるデリゲートイベントを作る
        GetUpScreen.OnAllClose = UpScreenBackEvent;
    }

    /// <summary>
    /// 背景オブジェクトを裏で左右に動かす
    /// </summary>
    /// <param name="bgtag"></param>
    public virtual void StageLeftMove(string bgtag)
    {
    }
    /// <summary>
    /// 背景オブジェクトを裏で左右に動かす
    /// </summary>
    /// <param name="bgtag"></param>
    public virtual void StageRightMove(string bgtag)
    {
    }

    /// <summary>
    /// 背景オブジェクトを後ろの部屋に移動する
    /// </summary>
    /// <param name="bgtag"></param>
    public virtual void StageBackMove(string bgtag)
    {
    }

    //------------------------------------------------

    /// <summary>
    /// 背景オブジェクトが変更されたときの処理
    /// </summary>
    /// <param name="bgtag"></param>
    protected virtual void BgMovedEvent(string bgtag)
    {
        // Reads the current stage ID from the background manager rather than using the tag it is
        // given, and passes that ID to the map.
        GetUIManager.GetMap.MapChange(GetBgObj.NowStageID());
    }

    /// <summary>
    /// アイテムボックスのイベントで使う処理
    /// </summary>
    /// <param name="itemuptag"></param>
    protected virtual void ItemUpEvent(string itemuptag)
    {

    }

    /// <summary>
    /// 上画面を一つ閉じる
    /// </summary>
    public virtual void UpScreenClose()
    {
        // Closes one level of the up screen through its manager; derived managers may override
        // this to add their own steps.
        GetUpScreen.Close();
    }

    /// <summary>
    /// 背景オブジェクトイベントを切り替える
    /// </summary>
    /// <param name="defaultobj"></param>
    /// <param name="newobj"></param>
    protected void ActiveChange(BgObjEvent defaultobj, BgObjEvent newobj)
    {
        // The old event is deactivated before the new one is activated, so if the same object is
        // passed as both, it ends up active.
        defaultobj.IsActive = false;
        newobj.IsActive = true;
    }

    /// <summary>
    /// 脱出ドアを開けるイベント
    /// </summary>
    protected virtual void EscapeDoorOpen(bool isfirst = true)
    {
        // Before the door coroutine starts, every toolbar is hidden, the background collision lock
        // is set and the up camera is turned off; none of these is undone in this class.
        GetUIManager.ToolBar.IsToolBarActive(ToolBarType.All, false);
        GetBgObj.IsCollLock = true;
        GetCameraCon.GetUpCamera.IsActive = false;

        // isfirst is handed on unchanged to the door's Open call, after any extra event has
        // played.
        StartCoroutine(IEscapeDoorOpen(isfirst));
    }
    /// <summary>
    /// 脱出ドアを開けるコールーチン
    /// </summary>
    private IEnumerator IEscapeDoorOpen(bool isfirst)
    {
        // escapedoor_event is set by derived managers; when present, it runs to completion before
        // the door opens. An iterator enumerator that has already reached its end yields nothing
        // more, so a repeated open replays the event only if a new enumerator has been assigned.
        if (escapedoor_event != null)
        {
            yield return StartCoroutine(escapedoor_event);
        }

        // The door opens only after the optional event coroutine has finished.
        GetDoor.Open(isfirst);

        // Ends the coroutine right after the door's Open call.
        yield break;
    }


    /// <summary>
    /// オブジェクトイベントを操作するメソッド
    /// </summary>
    /// <param name="toolbar"></param>
    /// <param name="islock"></param>
    public void EventLock(ToolBarType toolbar, bool islock)
    {
        // The background flag is changed only while no up screen is shown, so locking or unlocking
        // during a close-up view leaves the background's value untouched.
        if (!GetUpScreen.IsUp)
        {
            // The IsColl flags receive islock itself, while the toolbar and item calls below
            // receive its negation.
            GetBgObj.IsColl = islock;
        }

        // The up screen, text window, chosen toolbar and items are set whatever the up-screen
        // state.
        GetUpScreen.IsColl = islock;
        GetUIManager.GetTextWindow.IsLock = islock;
        // Only the toolbar type passed in is toggled: with ToolBarType.All every bar is hidden on
        // lock and shown on unlock.
        GetUIManager.ToolBar.IsToolBarActive(toolbar, !islock);
        // Item interaction is switched on or off opposite to islock.
        GetItem.IsItemColl(!islock);
    }

    /// <summary>
    /// This overload sets the background flag regardless of the up-screen state and uses fixed
    /// toolbars instead of a passed type.
    /// </summary>
    public void EventLock(bool islock)
    {
        GetBgObj.IsColl = islock;
        GetUpScreen.IsColl = islock;
        GetUIManager.GetTextWindow.IsLock = islock;
        // The bottom bar's visibility is toggled, while the top bar keeps its visibility and has
        // only its collision switched.
        GetUIManager.ToolBar.IsToolBarActive(ToolBarType.Bottom, !islock);
        GetUIManager.ToolBar.IsToolBarCollActive(ToolBarType.Top, !islock);
        GetItem.IsItemColl(!islock);
    }

    /// <summary>
    /// アイテムを取得するメソッド
    /// </summary>
    /// <param name="itemname"></param>
    /// <param name="upobjtag"></param>
    public void ItemGet(string itemname, string upobjtag)
    {
        // Passes false as the third argument, then shows the up screen with the same tag that was
        // given to the item manager, so the two must share the tag.
        GetItem.ItemGet(itemname, upobjtag, false);
        // The up screen is shown after the item has been added.
        GetUpScreen.Show(upobjtag);
    }

    /// <summary>
    /// テキストを表示する
    /// </summary>
    public Coroutine TextWindowShow(string leveltag, string calltag)
    {
        // Returns the text window's Coroutine so callers can yield on it to wait until the text is
        // done.
        return GetUIManager.GetTextWindow.OnShow(leveltag, calltag);
    }
    /// <summary>
    /// Overload that also passes the send-button flag on to the text window.
    /// </summary>
    public Coroutine TextWindowShow(string leveltag, string calltag, bool issendbutton)
    {
        return GetUIManager.GetTextWindow.OnShow(leveltag, calltag, issendbutton);
    }
    /// <summary>
    /// Overload that passes a wait time on to the text window in place of the send-button flag.
    /// </summary>
    public Coroutine TextWindowShow(string leveltag, string calltag, float waittime)
    {
        return GetUIManager.GetTextWindow.OnShow(leveltag, calltag, waittime);
    }

    /// <summary>
    /// Maps the active scene ID and the current background tag to a destination index for
    /// IMoveFade. Tags must match exactly; an unknown tag or a scene ID outside 1–25 does nothing,
    /// and no input lock is applied.
    /// </summary>
    public void BackArrowAction(string bgtag)
    {
        int stageid;

        // The scene ID is read again on each call rather than cached, so it follows the scene
        // active at that moment.
        stageid = SceneMerge.GetActiveSceneID();

        // 各ステージIDによって背景を変更する
        // ステージ１
        if (stageid >= 01 && stageid <= 05)
        {
            if (bgtag == "単独部屋02")
            {
                // Input is locked before the fade coroutine starts so nothing can be pressed
                // during the transition; IMoveFade unlocks it after the fade.
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(0));
            }
            else if (bgtag == "中央部屋")
            {
                EventLock(ToolBarType.All, true);
                // Example: scene 3 with tag "中央部屋" gives index 1, which IMoveFade turns into map
                // 1, room "単独部屋02" and only the back arrow shown.
                StartCoroutine(IMoveFade(1));
            }
            else if (bgtag == "中央部屋02")
            {
                EventLock(ToolBarType.All, true);
                // Example: scene 3 with tag "中央部屋02" gives index 2, which leads to map 3, group
                // "部屋", room "中央部屋" and all three arrows shown.
                StartCoroutine(IMoveFade(2));
            }
            else if (bgtag == "単独部屋03")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(3));
            }
        }
        // ステージ２
        else if (stageid >= 06 && stageid <= 10)
        {
            // In the 6–10 band, indices 0–3 come from the tags "中央部屋01", "中央部屋02", "中央部屋03" and
            // "単独部屋04".
            if (bgtag == "中央部屋01")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(0));
            }
            else if (bgtag == "中央部屋02")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(1));
            }
            else if (bgtag == "中央部屋03")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(2));
            }
            else if (bgtag == "単独部屋04")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(3));
            }
        }
        // ステージ３
        else if (stageid >= 11 && stageid <= 15)
        {
            // In the 11–15 band, the four source tags differ again, so the same index leads to
            // different rooms in each band.
            if (bgtag == "中央部屋02")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(0));
            }
            else if (bgtag == "中央部屋03")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(1));
            }
            else if (bgtag == "単独部屋04")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(2));
            }
            else if (bgtag == "単独部屋05")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(3));
            }
        }
        // ステージ４
        else if (stageid >= 16 && stageid <= 20)
        {
            // In the 16–20 band, index 0 leads to "中央部屋01" with map 1, rather than to a single
            // room with map 0.
            if (bgtag == "中央部屋02")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(0));
            }
            else if (bgtag == "単独部屋03")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(1));
            }
            else if (bgtag == "単独部屋04")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(2));
            }
            else if (bgtag == "単独部屋05")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(3));
            }
        }
        // ステージ５
        else if (stageid >= 21 && stageid <= 25)
        {
            // Only the 21–25 band has a fifth tag; it yields index 4, which only that band's
            // switch in IMoveFade handles.
            if (bgtag == "単独部屋02")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(0));
            }
            else if (bgtag == "単独部屋03")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(1));
            }
            else if (bgtag == "中央部屋04")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(2));
            }
            else if (bgtag == "単独部屋05")
            {
                EventLock(ToolBarType.All, true);
                StartCoroutine(IMoveFade(3));
            }
            else if (bgtag == "単独部屋06")
            {
                EventLock(ToolBarType.All, true);
                // In the 21–25 band, "単独部屋06" leads to index 4, which goes to map 8 and room
                // "単独部屋05".
                StartCoroutine(IMoveFade(4));
            }
        }
    }

    /// <summary>
    /// 上画面で戻るときの処理
    /// </summary>
    /// <param name="nowbgtag"></param>
    private void UpScreenBackEvent(string nowbgtag)
    {
        // Wired in GameInit as the up screen's OnAllClose callback; it restores the bottom back,
        // left and right arrows for the room the view returns to. It reads the active scene ID
        // again here, and an unmatched tag leaves the arrows as they were.
        int stageid;

        stageid = SceneMerge.GetActiveSceneID();

        // ステージ1
        if (stageid >= 1 && stageid <= 5)
        {
            // Tags are tested with Contains in order and the first match wins, so a tag holding
            // two of the listed substrings takes the earlier branch; the order of these checks
            // matters.
            if (nowbgtag.Contains("単独部屋01"))
            {
                // The first SetActive argument is false in every call in this file; only the
                // second varies, giving each arrow's on or off state.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋02"))
            {
                // In the 1–5 band, "単独部屋02" keeps only the back arrow.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("部屋の左部屋"))
            {
                // "部屋の左部屋" does not match tags such as "部屋02の左部屋", because the substring needs
                // "部屋" immediately followed by "の"; the 02 variants are handled further down.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("部屋の中央部屋"))
            {
                // A central room in this band shows all three arrows, while its left and right
                // rooms each show only the arrow pointing back toward the centre.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("部屋の右部屋"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("部屋02の左部屋"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("部屋02の中央部屋"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("部屋02の右部屋"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("部屋03の単独部屋03"))
            {
                // "部屋03の単独部屋03" shows back and right but not left.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("部屋03の右部屋"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
        }
        // ステージ2
        else if (stageid >= 6 && stageid <= 10)
        {
            // The 6–10 band checks "単独部屋01" first, then its left, centre and right rooms by
            // number.
            if (nowbgtag.Contains("単独部屋01"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("左部屋01"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("中央部屋01"))
            {
                // In this band, "中央部屋01" and "中央部屋02" show back and left but not right.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("右部屋01"))
            {
                // "右部屋01" in this band turns all three arrows off.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("左部屋02"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("中央部屋02"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("左部屋03"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("中央部屋03"))
            {
                // Only "中央部屋03" in this band shows all three arrows.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("右部屋03"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋04"))
            {
                // "単独部屋04" keeps only the back arrow.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
        }
        // ステージ3
        else if (stageid >= 11 && stageid <= 15)
        {
            // The 11–15 band covers rooms 01 to 05: the numbered left, centre and right rooms for
            // 02 and 03, and single rooms for 01, 04 and 05.
            if (nowbgtag.Contains("単独部屋01"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("左部屋02"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("中央部屋02"))
            {
                // Both centre rooms in this band show all three arrows.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("右部屋02"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("左部屋03"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("中央部屋03"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("右部屋03"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋04"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋05"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
        }
        // ステージ4
        else if (stageid >= 16 && stageid <= 20)
        {
            // The 16–20 band has no "単独部屋01" entry and begins with the left, centre and right
            // rooms of 01.
            if (nowbgtag.Contains("左部屋01"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("中央部屋01"))
            {
                // "中央部屋01" here hides the back arrow but shows left and right.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("右部屋01"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("左部屋02"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("中央部屋02"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("右部屋02"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋03"))
            {
                // Single rooms 03 to 05 in this band each keep only the back arrow.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋04"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋05"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
        }
        // ステージ5
        else if (stageid >= 21 && stageid <= 25)
        {
            // The 21–25 band matches rooms 01 to 06; only the 01 and 04 groups have left, centre
            // and right variants.
            if (nowbgtag.Contains("左部屋01"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("中央部屋01"))
            {
                // As in the band before, "中央部屋01" shows left and right without a back arrow.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("右部屋01"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋02"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋03"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("左部屋04"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("中央部屋04"))
            {
                // "中央部屋04" shows all three arrows, matching the state IMoveFade sets on arrival
                // there.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
            }
            else if (nowbgtag.Contains("右部屋04"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋05"))
            {
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (nowbgtag.Contains("単独部屋06"))
            {
                // "単独部屋06" keeps only the back arrow.
                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
        }
    }

    /// <summary>
    /// 背景移動後のフェードをかけた画像遷移メソッド
    /// </summary>
    private IEnumerator IMoveFade(int stagenum)
    {
        // Performs the switch chosen by BackArrowAction; stagenum is a destination index, not a
        // map or scene ID.
        int stageid;

        // The scene ID is captured before the fade starts, and the callback below uses that
        // captured value.
        stageid = SceneMerge.GetActiveSceneID();

        // The whole switch is given to CameraFade.Trans as a callback together with 0.4f; the
        // coroutine waits on Trans before it unlocks input.
        yield return CameraFade.Trans(0.4f, () =>
        {
            // ステージごとで処理が異なる
            // ステージ１
            if (stageid >= 1 && stageid <= 5)
            {
                // Each case does the same steps: change the map, activate the background group and
                // room, report the location to the toolbar, then set the three arrows. An index
                // with no case changes nothing, but input is still unlocked afterwards.
                switch (stagenum)
                {
                    case 0:
                        // The map index is not the destination index: here index 0 gives map 0,
                        // index 1 map 1, index 2 map 3 and index 3 map 6.
                        GetUIManager.GetMap.MapChange(0);
                        // The first ActiveStage argument is the same string later passed to
                        // MovedLocation; the second names the room selected inside it.
                        GetBgObj.ActiveStage("単独部屋01", "単独部屋01");
                        GetUIManager.ToolBar.MovedLocation("単独部屋01");
                        // Arriving at "単独部屋01" turns all three arrows off, matching what
                        // UpScreenBackEvent sets for that tag.
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;

                    case 1:
                        GetUIManager.GetMap.MapChange(1);
                        GetBgObj.ActiveStage("単独部屋02", "単独部屋02");
                        GetUIManager.ToolBar.MovedLocation("単独部屋02");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;

                    case 2:
                        GetUIManager.GetMap.MapChange(3);
                        // For the group "部屋", the room activated is "中央部屋", and every arrow is
                        // shown.
                        GetBgObj.ActiveStage("部屋", "中央部屋");
                        GetUIManager.ToolBar.MovedLocation("部屋");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
                        break;

                    case 3:
                        GetUIManager.GetMap.MapChange(6);
                        // Index 3 arrives at "中央部屋02" inside "部屋02", showing all three arrows.
                        GetBgObj.ActiveStage("部屋02", "中央部屋02");
                        GetUIManager.ToolBar.MovedLocation("部屋02");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
                        break;
                }
            }
            // ステージ2
            else if (stageid >= 6 && stageid <= 10)
            {
                switch (stagenum)
                {
                    case 0:
                        // In the 6–10 band, index 0 gives map 0 and room "単独部屋01" with every arrow
                        // off.
                        GetUIManager.GetMap.MapChange(0);
                        GetBgObj.ActiveStage("単独部屋01", "単独部屋01");
                        GetUIManager.ToolBar.MovedLocation("単独部屋01");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;

                    case 1:
                        GetUIManager.GetMap.MapChange(3);
                        // The group tag "部屋01_" includes the trailing underscore, and the same
                        // string goes to MovedLocation, so it has to match as written.
                        GetBgObj.ActiveStage("部屋01_", "右部屋01");
                        GetUIManager.ToolBar.MovedLocation("部屋01_");
                        // This destination turns all three arrows off, like the state
                        // UpScreenBackEvent sets for "右部屋01" in this band.
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;

                    case 2:
                        // Index 2 gives map 5 and shows back and left but not right.
                        GetUIManager.GetMap.MapChange(5);
                        GetBgObj.ActiveStage("部屋02", "中央部屋02");
                        GetUIManager.ToolBar.MovedLocation("部屋02");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;

                    case 3:
                        // Index 3 gives map 7 and shows all three arrows.
                        GetUIManager.GetMap.MapChange(7);
                        GetBgObj.ActiveStage("部屋03", "中央部屋03");
                        GetUIManager.ToolBar.MovedLocation("部屋03");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
                        break;
                }
            }
            // ステージ3
            else if (stageid >= 11 && stageid <= 15)
            {
                switch (stagenum)
                {
                    case 0:
                        GetUIManager.GetMap.MapChange(0);
                        // In the 11–15 band, the group is "部屋01" and the room is "単独部屋01", with
                        // every arrow off.
                        GetBgObj.ActiveStage("部屋01", "単独部屋01");
                        GetUIManager.ToolBar.MovedLocation("部屋01");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;

                    case 1:
                        // Index 1 gives map 2, room "中央部屋02" and all arrows shown.
                        GetUIManager.GetMap.MapChange(2);
                        GetBgObj.ActiveStage("部屋02", "中央部屋02");
                        GetUIManager.ToolBar.MovedLocation("部屋02");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
                        break;

                    case 2:
                        // Index 2 gives map 5, room "中央部屋03" and all arrows shown.
                        GetUIManager.GetMap.MapChange(5);
                        GetBgObj.ActiveStage("部屋03", "中央部屋03");
                        GetUIManager.ToolBar.MovedLocation("部屋03");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
                        break;

                    case 3:
                        // Index 3 gives map 7 and room "単独部屋04", showing only the back arrow.
                        GetUIManager.GetMap.MapChange(7);
                        GetBgObj.ActiveStage("部屋04", "単独部屋04");
                        GetUIManager.ToolBar.MovedLocation("部屋04");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;
                }
            }
            // ステージ4
            else if (stageid >= 16 && stageid <= 20)
            {
                switch (stagenum)
                {
                    case 0:
                        // In the 16–20 band, index 0 gives map 1 and room "中央部屋01", showing left
                        // and right without back.
                        GetUIManager.GetMap.MapChange(1);
                        GetBgObj.ActiveStage("部屋01", "中央部屋01");
                        GetUIManager.ToolBar.MovedLocation("部屋01");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
                        break;

                    case 1:
                        // Index 1 gives map 4, room "中央部屋02" and all arrows shown.
                        GetUIManager.GetMap.MapChange(4);
                        GetBgObj.ActiveStage("部屋02", "中央部屋02");
                        GetUIManager.ToolBar.MovedLocation("部屋02");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
                        break;

                    case 2:
                        // Index 2 gives map 6 and the single room "単独部屋03", showing only the back
                        // arrow.
                        GetUIManager.GetMap.MapChange(6);
                        GetBgObj.ActiveStage("部屋03", "単独部屋03");
                        GetUIManager.ToolBar.MovedLocation("部屋03");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;

                    case 3:
                        // Index 3 gives map 7 and "単独部屋04", again with only the back arrow.
                        GetUIManager.GetMap.MapChange(7);
                        GetBgObj.ActiveStage("部屋04", "単独部屋04");
                        GetUIManager.ToolBar.MovedLocation("部屋04");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;
                }
            }
            // ステージ5
            else if (stageid >= 21 && stageid <= 25)
            {
                switch (stagenum)
                {
                    case 0:
                        // The 21–25 band starts like the 16–20 band: map 1, "中央部屋01", left and
                        // right shown.
                        GetUIManager.GetMap.MapChange(1);
                        GetBgObj.ActiveStage("部屋01", "中央部屋01");
                        GetUIManager.ToolBar.MovedLocation("部屋01");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
                        break;
                            
                    case 1:
                        // Index 1 gives map 3 and "単独部屋02", showing only the back arrow.
                        GetUIManager.GetMap.MapChange(3);
                        GetBgObj.ActiveStage("部屋02", "単独部屋02");
                        GetUIManager.ToolBar.MovedLocation("部屋02");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;
                            
                    case 2:
                        // Index 2 gives map 4 and "単独部屋03", showing only the back arrow.
                        GetUIManager.GetMap.MapChange(4);
                        GetBgObj.ActiveStage("部屋03", "単独部屋03");
                        GetUIManager.ToolBar.MovedLocation("部屋03");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;

                    case 3:
                        // Index 3 gives map 6 and "中央部屋04", showing all three arrows.
                        GetUIManager.GetMap.MapChange(6);
                        GetBgObj.ActiveStage("部屋04", "中央部屋04");
                        GetUIManager.ToolBar.MovedLocation("部屋04");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, true);
                        break;

                    case 4:
                        // Only this band handles index 4: map 8 and "単独部屋05", showing only the
                        // back arrow.
                        GetUIManager.GetMap.MapChange(8);
                        GetBgObj.ActiveStage("部屋05", "単独部屋05");
                        GetUIManager.ToolBar.MovedLocation("部屋05");
                        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
                        break;
                }
            }
        });

        // Undoes the lock set by BackArrowAction once the fade has finished; every toolbar is
        // shown again, and the background flag is reset only if no up screen is open.
        EventLock(ToolBarType.All, false);
    }

    /// <summary>
    /// Empty virtual hook with no caller in this class; derived managers override it to handle a
    /// result.
    /// </summary>
    public virtual void ReceiveResult() { }
}
