/*
 * Drives the Parts, PartsRooms and PartsMisc scenes through taps, drags, holds and single raw
 * touches. Results are read from the sounds AudioController recorded, the lines the host printed,
 * and which objects are shown. Keypad-like puzzles are checked for the Clear sound and the
 * "[result] received" line. Wrong entries are checked for the Error sound, a timed error display
 * and a fresh start. Touch and TapUnsettled leave the scene unsettled, so passing states such as
 * an error display or a fade can be caught. EngineHost.Step and StepUntil then count frames, which
 * the tests relate to the 60.00 frame rate the FPS label shows.
 */
using System.Collections.Generic;
using System.Linq;
using EscapeSystem;
using GameExtention;
using UnityEngine;
using Xunit;

/// <summary>The parts no stage uses, in the Parts scenes (example/Scenes.Parts.cs).</summary>
public class PartsTests : PlayTest
{
    /// <summary>One frame of a touch on the object, without waiting for the scene to settle.</summary>
    static void Touch(string name, TouchPhase phase)
    {
        GameObject go = Host.Find(name);
        var cameras = BaseGameManager.Instance.GetCameraCon;
        // The touch's screen point is taken through the camera of the layer the object is on: the
        // close-up camera for Kit.UpLayer, the background camera otherwise.
        Camera cam = (go.layer == Kit.UpLayer ? (Component)cameras.GetUpCamera : cameras.GetBgCamera).GetComponent<Camera>();
        EngineHost.QueueTouch(cam.WorldToScreenPoint(go.transform.position), phase);
        // Only one frame is stepped, so the part sees this phase alone.
        // KeyLightIsOnWhileItsKeyIsHeld relies on this to check the light between Began and Ended.
        EngineHost.Step();
    }

    /// <summary>
    /// A null from Host.Find is taken to mean the object is not shown.
    /// </summary>
    static bool Shown(string name) => Host.Find(name) != null;

    /// <summary>
    /// Last throws if no sound has been recorded, so read this only after an action that plays one.
    /// </summary>
    static string LastSound => AudioController.Played.Last();

    /// <summary>
    /// Each row is a keypad opener and its answer in Keys notation. For example, "1*9 2*2 3*5 4" is
    /// key 1 nine times, key 2 twice, key 3 five times, then key 4: seventeen presses in all.
    /// </summary>
    [Theory]
    [InlineData("St11", "1*9 2*2 3*5 4")]
    [InlineData("St15", "2 3*2 4*2 6*3")]
    [InlineData("St17", "1*2 3*7 4*9 5*5")]
    [InlineData("St20", "1 2 3 4 5 6 7 8 9")]
    [InlineData("St23", "1*8 2*4 3*6")]
    [InlineData("St24", "1 2*4 3*8 4*2")]
    public void KeypadAnswerPlaysClearAndReportsTheResult(string keypad, string answer)
    {
        Start("Parts");
        string[] keys = Keys(answer);
        Tap(keypad);
        Tap(keys[..^1]);
        // No result may be printed before the final key, so the report is tied to completing the
        // entry.
        Assert.DoesNotContain("[result]", Seen);
        Tap(keys[^1]);

        Assert.Equal("Clear", LastSound);
        Assert.Contains("[result] received", Seen);
    }

    /// <summary>
    /// Each row gives the opener, the close-up whose エラー child shows the error, a wrong entry and
    /// the right answer.
    /// </summary>
    [Theory]
    [InlineData("St13", "テンキーSt13", "1*7", "4 1 2 3 6 5 8")]
    [InlineData("St14", "テンキーSt14", "1*4", "4 2 1 3")]
    [InlineData("St19", "テンキーSt19", "左 中 右", "右 中 左")]
    [InlineData("Dolphin", "イルカSt16", "右*6", "左 左 右 右 左 右")]
    public void WrongEntryShowsTheErrorHalfASecondWithKeysDeadThenStartsOver(string keypad, string closeup, string wrong, string answer)
    {
        Start("Parts");
        string[] keys = Keys(wrong);
        Tap(keypad);
        Tap(keys[..^1]);
        // The last wrong key is tapped unsettled so the error display is caught as it starts,
        // before the scene settles.
        TapUnsettled(keys[^1]);
        Assert.Equal("Error", LastSound);

        // A key pressed while the error shows must leave Error as the last sound, so the key made
        // no sound of its own.
        TapUnsettled(keys[0]);
        Assert.Equal("Error", LastSound);
        // At the 60 frames a second the FPS label reports, half a second is 30 frames. The display
        // must still be up after 25 frames and gone after 35.
        EngineHost.Step(25);
        Assert.True(Shown(closeup + "/エラー"));
        EngineHost.Step(10);
        Assert.False(Shown(closeup + "/エラー"));

        // The answer works from its first key, so the wrong entry and the dead key left nothing
        // behind.
        Tap(Keys(answer));
        Assert.Contains("[result] received", Seen);
    }

    /// <summary>
    /// Answer first, then the wrong entry: Error here shows the keypad began a new entry after
    /// taking its answer.
    /// </summary>
    [Theory]
    [InlineData("St13", "4 1 2 3 6 5 8", "1*7")]
    [InlineData("St19", "右 中 左", "左 中 右")]
    public void KeypadTakesAFreshEntryAfterItsAnswer(string keypad, string answer, string wrong)
    {
        Start("Parts");
        Tap(keypad);
        Tap(Keys(answer));
        Tap(Keys(wrong));
        Assert.Equal("Error", LastSound);
    }

    [Fact]
    public void BottleShipTakesHeldFlagsByColourAndGivesThemBackAfterAWrongOrder()
    {
        Start("Parts");
        // Four flags are collected into the item box before the ship opens. Slots 01 to 03 take
        // three of them, and 旗04 completes a wrong order.
        Tap("青旗", "UpClose", "緑旗", "UpClose", "赤旗", "UpClose", "黄旗", "UpClose", "BottleShip", "旗01", "旗02", "旗03");
        TapUnsettled("旗04");
        Assert.True(Shown("ボトルシップSt12/エラー"));
        // While the error shows, all the flags are out of the item box. Once the scene settles,
        // all four are back.
        Assert.Empty(BaseGameManager.Instance.GetItem.Items);
        Host.Settle();
        Assert.Equal(4, BaseGameManager.Instance.GetItem.Items.Count);

        // blue goes first, then green, red, yellow: green, blue, yellow, red in slot order
        Tap("旗02", "旗01", "旗04", "旗03");
        Assert.Contains("[result] received", Seen);
    }

    [Fact]
    public void PCFoldersOpenedInTheCodedOrderShowTheDisplay()
    {
        Start("Parts");
        // Opening the folders in numbered order plays Error. The order that shows the display is
        // 01, 04, 03, 02.
        Tap("PCDisplay", "フォルダ01", "フォルダ02", "フォルダ03", "フォルダ04");
        Assert.Equal("Error", LastSound);

        Tap("フォルダ01", "フォルダ04", "フォルダ03", "フォルダ02");
        Assert.Equal("Clear", LastSound);
        Assert.True(Shown("PC画面St12/決まった画面"));
    }

    [Fact]
    public void FlickedTileFollowingTheCodedPathReports()
    {
        Start("Parts");
        Tap("Flick");
        Vector3 start = Host.Find("タイル").transform.position;
        // Each move drags from the tile to its direction child, for example タイル/上, and every drag
        // must succeed.
        void Flick(string moves)
        {
            foreach (string move in moves.Split(' ')) Assert.True(Host.Drag("タイル", "タイル", "タイル/" + move));
        }

        Flick("上 左 下 下 右 右");
        Assert.Equal("Error", LastSound);
        // After a wrong path, the tile is back at its start position within 1e-4.
        Assert.True(Vector3.Distance(start, Host.Find("タイル").transform.position) < 1e-4f);

        Flick("下 左 上 上 右 下");
        Assert.Contains("[result] received", Seen);
    }

    [Fact]
    public void FlickTileTakesNoMoveFromASlowPressOrATapAndANewPathAfterItsAnswer()
    {
        Start("Parts");
        Tap("Flick");
        Transform tile = Host.Find("タイル").transform;
        Vector3 start = tile.position;
        // Seventy extra drag points before reaching タイル/上 make the press slow, and the tile must
        // not move for it.
        Assert.True(Host.Drag(new[] { "タイル" }.Concat(Enumerable.Repeat("0,0", 70)).Append("タイル/上").ToArray()));
        Assert.True(Vector3.Distance(start, tile.position) < 1e-4f);

        Assert.True(Host.Drag("タイル", "タイル", "タイル/下"));
        Vector3 down = tile.position;
        // A plain tap after a move must leave the tile where the move put it.
        Tap("タイル");
        Assert.True(Vector3.Distance(down, tile.position) < 1e-4f);

        // The moves are 下 then 左 上 上 右 下, which is the coded path, and the final 上 starts a new
        // path. Exactly one report must therefore appear.
        foreach (string move in "左 上 上 右 下 上".Split(' ')) Assert.True(Host.Drag("タイル", "タイル", "タイル/" + move));
        // Splitting on the report text and dropping the first piece leaves one piece per report.
        Assert.Single(Seen.Split("[result] received")[1..]);
        Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void KeyLightIsOnWhileItsKeyIsHeld()
    {
        Start("Parts");
        Tap("TenkeyBtn");
        // A2 and B4 belong to different keypads and light different children, so each pair checks
        // its own light.
        foreach (var (key, light) in new[] { ("A2", "TenkeySt23Btn/光1"), ("B4", "TenkeySt24Btn/光3") })
        {
            Touch(key, TouchPhase.Began);
            Assert.True(Shown(light));
            Touch(key, TouchPhase.Ended);
            Assert.False(Shown(light));
        }
    }

    [Fact]
    public void DoorKeyPlaysUnlockTurnsThroughItsFramesThenCallsBack()
    {
        Start("Parts");
        // Both keyholes are unlocked, each after its own DoorKeys tap. This gives two unlock
        // sounds and two door key close-up closed lines.
        Tap("DoorKeys", "鍵穴", "DoorKeys", "鍵穴St03");
        Assert.Equal(new[] { "unlock", "unlock" }, AudioController.Played);
        // Split returns one more piece than there are matches, hence the minus one.
        Assert.Equal(2, Seen.Split("[close-up closed] ドアの鍵").Length - 1);

        Tap("DoorKeys");
        foreach (string key in new[] { "鍵穴", "鍵穴St03" })
            Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(i => Shown(key + "/鍵" + i)));
        Assert.False(Shown("挿した鍵"));
    }

    [Fact]
    public void MemoCardTurnsBetweenItsTwoFaces()
    {
        Start("Parts");
        // Each tap on 05 turns the memo between its faces 05_0 and 05_1, with one face shown at a
        // time.
        Tap("Memo", "05");
        Assert.True(Shown("メモ05_0") && !Shown("メモ05_1"));
        Tap("05");
        Assert.True(!Shown("メモ05_0") && Shown("メモ05_1"));
    }

    [Fact]
    public void FurnitureTapOpensTheCloseUpItsTagRegisters()
    {
        Start("PartsRooms");
        // OnChairUp opens a second close-up from the chair's close-up. After the last UpClose, no
        // close-up is up.
        Tap("OnArt", "UpClose", "OnChair", "OnChairUp", "UpClose");

        Assert.Contains("[close-up] 絵画", Seen);
        Assert.Contains("[close-up] 椅子上げ", Seen);
        Assert.False(BaseGameManager.Instance.GetUpScreen.IsUp);
    }

    [Fact]
    public void DoorTagMovesToItsRoomUnderAFadeLeavingOnlyTheBackArrow()
    {
        Start("PartsRooms");
        // Tapped unsettled, the door sound and the fade are caught while the background still
        // names the old room. The room changes only once the scene settles.
        TapUnsettled("OnBedRoomDoor");
        Assert.Equal("DoorOpen", LastSound);
        Assert.True(CameraFade.IsActive);
        Assert.Equal("部屋の部屋", BaseGameManager.Instance.GetBgObj.GetBgName);

        Host.Settle();
        Assert.Contains("[room] 寝室の寝室", Seen);
        Assert.True(Shown("BackArrow") && !Shown("LeftArrow") && !Shown("RightArrow"));
        Tap("OnBed");
        Assert.Contains("[close-up] ベッド", Seen);
    }

    [Fact]
    public void TagNoClassRegistersOnlyLogs()
    {
        Start("PartsRooms");
        string before = Seen;
        // OnTable's tag has no registered class, so nothing is printed and only a log line records
        // it.
        Tap("OnTable");

        Assert.Equal(before, Seen);
        Assert.Contains("[テーブル]が定義されてるクラスがないよ！！", EngineHost.Log);
    }

    [Fact]
    public void EscapeDoorHalfOpensWithTheKeyAndTheEndOfItsOpenClipShowsTheClearScreen()
    {
        Start("PartsRooms");
        // The key is turned in the keyhole and the close-up is closed, leaving the door's animator
        // in 半開き.
        Tap("OnEscapeDoorUp", "鍵穴", "鍵を回す", "UpClose");
        var door = Host.Find("脱出ドア").GetComponent<Animator>();
        Assert.Equal("半開き", door.CurrentState);

        Tap("脱出ドア");
        Assert.Equal("ドア開く", door.CurrentState);
        // Tap lets the scene settle, so the open clip has ended and the clear screen for stage 0
        // is already printed.
        Assert.Contains("[clear screen] stage 0 cleared", Seen);
    }

    [Fact]
    public void QuakeRockFallsNowAndThenIsBackUpHidden2sLaterAndHiddenAtOnceByInit()
    {
        Start("PartsMisc");
        GameObject rock = Host.Find("落石");
        var render = rock.GetComponent<SpriteRenderer>();
        var tween = rock.GetComponent<TweenPosition>();
        var col = rock.GetComponent<Collider2D>();
        // Within 200 frames the rock is hidden. Within 600 more it falls into view again, with its
        // tween and collider on.
        Assert.True(EngineHost.StepUntil(() => !render.enabled, 200));
        Assert.True(EngineHost.StepUntil(() => render.enabled, 600));
        Assert.True(tween.enabled && col.enabled);

        // 2 s at 60 frames a second is 120 frames. The rock is still shown after 119 frames, and
        // after two more it is hidden, its collider is off and it is back at the tween's from
        // position.
        EngineHost.Step(119);
        Assert.True(render.enabled);
        EngineHost.Step(2);
        Assert.False(render.enabled || col.enabled);
        Assert.True(Vector3.Distance(tween.from, rock.transform.localPosition) < 1e-5f);

        // Init (a stage's room move) hides a falling rock at once
        Assert.True(EngineHost.StepUntil(() => render.enabled, 600));
        // Init is called on the QuakeRock on the rock's parent while the rock falls. It must hide
        // the rock with no frame step.
        rock.transform.parent.GetComponent<QuakeRock>().Init();
        Assert.False(render.enabled || col.enabled);
    }

    [Fact]
    public void DraggedObjectAndPointerFollowTheFinger()
    {
        Start("PartsMisc");
        Vector3 start = Host.Find("ドラッグ").transform.position;
        // The last target is repeated so the drag rests on it. The object ends 0.3 to the right of
        // where it started.
        Assert.True(Host.Drag("ドラッグ", "ドラッグ先1", "ドラッグ先2", "ドラッグ先3", "ドラッグ先3"));
        Assert.True(Vector3.Distance(start + new Vector3(0.3f, 0, 0), Host.Find("ドラッグ").transform.position) < 1e-4f);

        Tap("Opantsu");
        Transform rota = Host.Find("Rota").transform;
        Assert.Equal(Vector3.zero, rota.eulerAngles);
        // Holding Col for 3 must turn Rota away from zero.
        Assert.True(Host.Hold("Col", 3));
        Assert.NotEqual(Vector3.zero, rota.eulerAngles);
    }

    [Fact]
    public void JoyStickGivesTheAxisOfTheFingerEachFrameItIsHeld()
    {
        Start("PartsMisc");
        var joystick = BaseGameManager.Instance.GetUIManager.ToolBar.Bottombar.JoyStick;
        var axes = new List<Vector2>();
        // The joystick is activated and each axis it reports is collected, one per frame held.
        joystick.IsActive = true;
        joystick.JoyStickEvent = axes.Add;
        joystick.JoyStickDown();
        // half the reach (0.35 of the 200 high ground) to the right
        Camera cam = BaseGameManager.Instance.GetUIManager.GetUICamera.cachedCamera;
        Vector3 finger = cam.WorldToScreenPoint(joystick.transform.position + new Vector3(35, 0, 0));
        // Three moved touches, one per step, must give exactly three axis events.
        for (int i = 0; i < 3; i++)
        {
            EngineHost.QueueTouch(finger, TouchPhase.Moved);
            EngineHost.Step();
        }
        Assert.Equal(3, axes.Count);
        Assert.True(Vector3.Distance(new Vector2(0.5f, 0), joystick.Axis) < 1e-4f);

        // After JoyStickUp, two more steps add no events, and both the knob and the axis are back
        // at zero.
        joystick.JoyStickUp();
        EngineHost.Step(2);
        Assert.Equal(3, axes.Count);
        Assert.Equal(Vector3.zero, joystick.JoyStickInfo.localPosition);
        Assert.Equal(Vector2.zero, joystick.Axis);
    }

    [Fact]
    public void LabelsAndSortingSetThemselvesUp()
    {
        Start("PartsMisc");

        // The FPS label reads 60.00, the frame rate the frame counts in the timing tests assume.
        Assert.Equal("60.00", Host.Find("FPS").GetComponent<UILabel>().text);
        Assert.Equal("写される文", Host.Find("ラベル写し").GetComponent<UILabel>().text);
        // The copy label shows the copied text and its UILabelCopy is then disabled.
        Assert.False(Host.Find("ラベル写し").GetComponent<UILabelCopy>().enabled);
        var sorted = Host.Find("並び順").GetComponent<SpriteRenderer>();
        Assert.Equal(("Front", 3), (sorted.sortingLayerName, sorted.sortingOrder));
    }

    [Fact]
    public void PartsRunByTheirEventsDoTheirJob()
    {
        Start("PartsMisc");
        var called = new List<string>();
        var listeners = Host.Find("オルゴール").GetComponent<AddEventSystem>();
        UnityEngine.Events.UnityAction first = () => called.Add("first");
        listeners.AddEvent(first);
        listeners.AddEvent(() => called.Add("second"));
        // After removing first, only the second listener stays. For SenderSystem only "sent" is
        // expected, so its second AddEvent replaces the first.
        listeners.RemoveEvent(first);
        var sender = Host.Find("送り手").GetComponent<SenderSystem>();
        sender.AddEvent(v => called.Add("replaced " + v));
        sender.AddEvent(v => called.Add("sent " + v));
        // 消す hides 消える絵, 薄くする halves the alpha of every SpriteRenderer under 半透明, and オルゴール runs
        // the remaining listener.
        Tap("消す", "薄くする", "オルゴール");
        sender.OnStartEvent("文");

        Assert.False(Shown("消える絵"));
        // Passing true to GetComponentsInChildren includes inactive children.
        Assert.All(Host.Find("半透明").GetComponentsInChildren<SpriteRenderer>(true), r => Assert.Equal(0.5f, r.material.color.a));
        Assert.Equal(new[] { "second", "sent 文" }, called);
    }

    [Fact]
    public void CloudDriftsLeftAndStartsAgainPastTheRightEdge()
    {
        Start("PartsMisc");
        var cloud = Host.Find("雲").GetComponent<EffectCloud>();
        int passes = 0;
        // The rect spans x from -0.2 to 0.2. passes counts the callbacks made when the cloud
        // starts again.
        cloud.Init(cloud.transform.parent, new Rect(-0.2f, 0, 0.4f, 0.2f), c => passes++);
        float x = cloud.LocalPosition.x;
        EngineHost.Step(5);
        Assert.True(cloud.LocalPosition.x < x);

        Assert.True(EngineHost.StepUntil(() => passes == 1, 600));
        // After the first pass, the cloud starts again right of the rect's right edge at 0.2.
        Assert.True(cloud.LocalPosition.x > 0.2f);
        // 10 to 20 s for each unit of the way, from right of zero to left of it
        var tween = cloud.GetComponent<TweenPosition>();
        // The tween's duration divided by its leftward distance gives seconds per unit. The upper
        // bound of 21 allows a little over the 20 s.
        Assert.InRange(tween.duration / (tween.from.x - tween.to.x), 10f, 21f);
    }

    [Fact]
    public void HintViewStartedByTheMenuCentresShortHintsAndPinsLongOnesToTheTop()
    {
        Start("Stage01");
        var view = (UI.UIHintView)Kit.Get(BaseGameManager.Instance.GetUIManager.GetMenu, "hintview");
        // The view from the menu's hintview field and its editor_button must both be hidden before
        // the menu starts it.
        Assert.False(view.IsActive || ((UIButton)Kit.Get(view, "editor_button")).gameObject.activeSelf);
        var texts = (HintTextDL)Kit.Get(view, "hinttextdl");
        texts.SetData("短い", "一行");
        // 短い holds one line and 長い holds five, one on each side of the length that pins the text
        // to the top.
        texts.SetData("長い", "一\n二\n三\n四\n五");
        var scroll = (UIScrollView)Kit.Get(view, "scrollview");

        view.TextUpdate("短い");
        Assert.Equal(("一行", UIWidget.Pivot.Center), (view.Text, scroll.contentPivot));
        view.TextUpdate("長い");
        Assert.Equal(UIWidget.Pivot.Top, scroll.contentPivot);
    }
}
