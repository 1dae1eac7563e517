// The scenes of the parts no stage uses: the keypads and widgets that judge their own input
// (Parts), the room-furniture tag routing with the escape door (PartsRooms) and the small parts
// (PartsMisc). Each is held by a stage skeleton whose manager shows what reaches it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EscapeSystem;
using GameExtention;
using UI;
using UnityEngine;
using UnityEngine.Events;
using static Kit;
using Ref = EscapeSystem.ObjReference;

public static partial class Scenes
{
    /// <summary>
    /// The stage manager of the parts scenes. They are no stages: their names carry no stage number,
    /// and the menu's Init shows the marker stages[number - 1], so the menu is left out of them.
    /// ReceiveResult, empty in the game's base, prints that a result came in.
    /// </summary>
    public class PartsManager : BaseGameManager
    {
        protected override IEnumerator IInit()
        {
            SceneMerge.GetScene("UI").GetRootGameObjects().First(o => o.name == "UI Root").GetComponentInChildren<UIMenu>().gameObject.SetActive(false);
            return base.IInit();
        }

        public override void ReceiveResult()
        {
            Host.Out.WriteLine("[result] received");
        }

        /// <summary>Opens the escape door the way a stage does when it is cleared.</summary>
        public void OnClearDoor()
        {
            EscapeDoorOpen();
        }
    }

    /// <summary>The handler of that name on the target, as the Inspector binds it.</summary>
    static EventDelegate.Callback PartsCall(object target, string method) => method == null ? null
        : (EventDelegate.Callback)Delegate.CreateDelegate(typeof(EventDelegate.Callback), target, method);

    /// <summary>Objects shown or hidden by a part, named name0, name1 ...; only the first shown if asked.</summary>
    static List<GameObject> PartsFaces(Component part, string name, int count, bool firstshown = false) =>
        Enumerable.Range(0, count).Select(i => Go(name + i, part.gameObject, firstshown && i == 0)).ToList();

    /// <summary>A key of a part in a close-up: press, release and tap bound to the part's handlers.</summary>
    static BgObjEvent PartsKey(Component part, string name, string down, string up, string click)
    {
        var key = Tappable(name, part.gameObject, null, true, part.transform.parent);
        if (down != null) key.ondown.Add(new EventDelegate(PartsCall(part, down)));
        if (up != null) key.onup.Add(new EventDelegate(PartsCall(part, up)));
        if (click != null) key.onclick.Add(new EventDelegate(PartsCall(part, click)));
        return key;
    }

    /// <summary>Keys named 1, 2 ... (or as given); handler formats take the key's number as {0:00}.</summary>
    static List<BgObjEvent> PartsKeys(Component part, int count, string down, string up, string click = null, string name = "{0}")
    {
        string F(string format, int i) => format == null ? null : string.Format(format, i);
        return Enumerable.Range(1, count).Select(i => PartsKey(part, F(name, i), F(down, i), F(up, i), F(click, i))).ToList();
    }

    // ------------------------------------------------------------------ keypads and widgets

    static void Build_Parts()
    {
        var s = NewStage<PartsManager>();
        var room = s.View(s.Room("部屋", true), "部屋", 0, true);

        // A room object opening a close-up which holds the part.
        GameObject CloseUp(string opener, string uptag)
        {
            Tappable(opener, room, () => BaseGameManager.Instance.GetUpScreen.Show(uptag));
            return s.CloseUp(uptag);
        }
        T Part<T>(GameObject closeup) where T : Component => Go(typeof(T).Name, closeup).AddComponent<T>();
        GameObject Error(Component part) => Go("エラー", part.transform.parent.gameObject, false);
        List<Collider2D> Colliders(IEnumerable<BgObjEvent> keys) => keys.Select(k => (Collider2D)k.GetComponent<BoxCollider2D>()).ToList();
        // Dials: each list shows the dial's current entry; entries of the pressed look when asked.
        void Dials(Component part, int dials, string list, int count, string pushlist = null)
        {
            for (int d = 1; d <= dials; d++)
            {
                Set(part, string.Format(list, d), PartsFaces(part, "目" + d + "_", count, true));
                if (pushlist != null) Set(part, string.Format(pushlist, d), PartsFaces(part, "押した目" + d + "_", count));
            }
        }

        var st11 = Part<CottageTenkeySt11>(CloseUp("St11", "テンキーSt11"));
        PartsKeys(st11, 4, "OnTenkey{0:00}", "Release{0:00}");
        Dials(st11, 4, "tenkey{0:00}text", 10, "tenkey{0:00}pushtext");

        var st13 = Part<CottageTenkeySt13>(CloseUp("St13", "テンキーSt13"));
        PartsKeys(st13, 9, "OnTenkey{0:00}", "ReleaseTenkey{0:00}");
        Set(st13, "pushs", PartsFaces(st13, "押した", 9));
        Set(st13, "error", Error(st13));

        var st14 = Part<CottageTenkeySt14>(CloseUp("St14", "テンキーSt14"));
        Set(st14, "btns", Colliders(PartsKeys(st14, 4, "OnTenkey{0:00}", "ReleaseTenkey{0:00}")));
        Set(st14, "pushs", PartsFaces(st14, "押した", 4));
        Set(st14, "error", Error(st14));

        var st15 = Part<CottageTenkeySt15>(CloseUp("St15", "テンキーSt15"));
        PartsKeys(st15, 6, "OnTenkey{0:00}", "Release{0:00}");
        Dials(st15, 6, "tenkey{0:00}color", 4);

        var st17 = Part<CottageTenkeySt17>(CloseUp("St17", "テンキーSt17"));
        PartsKeys(st17, 5, "OnTenkey{0:00}", "Release{0:00}");
        Dials(st17, 5, "tenkey{0:00}text", 10, "tenkey{0:00}pushtext");

        var st19 = Part<CottageTenkeySt19>(CloseUp("St19", "テンキーSt19"));
        PartsKey(st19, "左", "OnTenkey01", "ReleaseTenkey01", null);
        PartsKey(st19, "中", "OnTenkey02", "ReleaseTenkey02", null);
        PartsKey(st19, "右", "OnTenkey03", "ReleaseTenkey03", null);
        Set(st19, "pushs", PartsFaces(st19, "押した", 3));
        Set(st19, "error", Error(st19));

        var st20 = Part<CottageTenkeySt20>(CloseUp("St20", "テンキーSt20"));
        PartsKeys(st20, 9, null, null, "OnTenkey{0:00}");
        Set(st20, "pushs", PartsFaces(st20, "押した", 9));

        var st23 = Part<CottageTenkeySt23>(CloseUp("St23", "テンキーSt23"));
        PartsKeys(st23, 3, "OnTenkey{0:00}", "Release{0:00}");
        Dials(st23, 3, "tenkey{0:00}text", 10, "tenkey{0:00}pushtext");

        var st24 = Part<CottageTenkeySt24>(CloseUp("St24", "テンキーSt24"));
        PartsKeys(st24, 4, "OnTenkey{0:00}", "Release{0:00}");
        Dials(st24, 4, "tenkey{0:00}text", 10, "tenkey{0:00}pushtext");

        var dolphin = Part<DolphinObjSt16>(CloseUp("Dolphin", "イルカSt16"));
        Set(dolphin, "btns", Colliders(new[] {
            PartsKey(dolphin, "左", "OnLeftButton", "ReleaseLeftButton", null),
            PartsKey(dolphin, "右", "OnRightButton", "ReleaseRightButton", null) }));
        Set(dolphin, "dolphinleft", Go("左イルカ", dolphin.gameObject, false));
        Set(dolphin, "dolphinright", Go("右イルカ", dolphin.gameObject, false));
        Set(dolphin, "leftpush", Go("押した左", dolphin.gameObject, false));
        Set(dolphin, "rightpush", Go("押した右", dolphin.gameObject, false));
        Set(dolphin, "error", Error(dolphin));

        // The bottle ship takes the flags held: each flag is an item picked up in the room.
        var ship = Part<BottleShipSt12>(CloseUp("BottleShip", "ボトルシップSt12"));
        PartsKeys(ship, 4, null, null, "OnFlag{0:00}", "旗{0:00}");
        for (int i = 1; i <= 4; i++) Set(ship, "flag0" + i, PartsFaces(ship, "旗" + i + "_", 4));
        Set(ship, "error", Error(ship));
        foreach (var (pickup, item, tag) in new[] { ("青旗", "item_Flags_Blue", "青旗St12"), ("緑旗", "item_Flags_Green", "緑旗St12"),
            ("赤旗", "item_Flags_Red", "赤旗St12"), ("黄旗", "item_Flags_Yellow", "黄旗St12") })
        {
            BgObjEvent flag = null;
            flag = Tappable(pickup, room, () => { BaseGameManager.Instance.ItemGet(item, tag); flag.IsActive = false; });
            s.CloseUp(tag);
        }

        var pc = Part<PCDisplaySt12>(CloseUp("PCDisplay", "PC画面St12"));
        Set(pc, "folders", PartsKeys(pc, 4, null, null, "OnFolder{0:00}", "フォルダ{0:00}").Select(k => k.gameObject).ToList());
        Set(pc, "opens", PartsFaces(pc, "開いたフォルダ", 4));
        Set(pc, "desidedisplay", Go("決まった画面", pc.transform.parent.gameObject, false));
        Set(pc, "error", Error(pc));

        // The flick tile sits mid close-up; the points one cell away in each direction go with it.
        var flickup = CloseUp("Flick", "フリック");
        var tile = Tappable("タイル", flickup);
        tile.transform.position = UpCentre;
        var flick = tile.gameObject.AddComponent<FlickTest>();
        tile.ondown.Add(new EventDelegate(flick.OnDown));
        tile.onup.Add(new EventDelegate(flick.OnRelease));
        foreach (var (name, dir) in new[] { ("上", Vector3.up), ("下", Vector3.down), ("左", Vector3.left), ("右", Vector3.right) })
            Go(name, tile.gameObject).transform.localPosition = dir;
        Set(flick, "error", Go("エラー", flickup, false));

        // Key lights: the pressed key's light is on while it is held.
        var lights = CloseUp("TenkeyBtn", "テンキーボタン");
        var st23btn = Part<TenkeySt23Btn>(lights);
        PartsKeys(st23btn, 3, "OnTenkey{0:00}", "ReleaseTenkey{0:00}", null, "A{0}");
        Set(st23btn, "tenkeypushs", PartsFaces(st23btn, "光", 3));
        var st24btn = Part<TenkeySt24Btn>(lights);
        PartsKeys(st24btn, 4, "OnTenkey{0:00}", "ReleaseTenkey{0:00}", null, "B{0}");
        Set(st24btn, "tenkeypushs", PartsFaces(st24btn, "光", 4));

        // Door keys: the turning key's frames, then the close-up closes (the door is open).
        var keys = CloseUp("DoorKeys", "ドアの鍵");
        var doorkey = Tappable("鍵穴", keys).gameObject.AddComponent<DoorKey>();
        Set(doorkey, "keys", PartsFaces(doorkey, "鍵", 3));
        doorkey.GetComponent<BgObjEvent>().onclick.Add(new EventDelegate(() => doorkey.EventStart(BaseGameManager.Instance.GetUpScreen.Close)));
        var doorkey03 = Tappable("鍵穴St03", keys).gameObject.AddComponent<DoorKeySt03>();
        Set(doorkey03, "keys", PartsFaces(doorkey03, "鍵", 3));
        Set(doorkey03, "defkey", Go("挿した鍵", doorkey03.gameObject));
        doorkey03.GetComponent<BgObjEvent>().onclick.Add(new EventDelegate(() => doorkey03.EventStart(BaseGameManager.Instance.GetUpScreen.Close)));

        // Memo cards: 16 cards, each showing its back face [1] until turned.
        var memo = Part<ItemMemoChange>(CloseUp("Memo", "メモ"));
        for (int i = 0; i < 16; i++)
        {
            PartsKey(memo, i.ToString("00"), null, null, "On" + i.ToString("00"));
            var faces = PartsFaces(memo, "メモ" + i.ToString("00") + "_", 2);
            faces[1].SetActive(true);
            Set(memo, "text" + i.ToString("00"), faces);
        }
    }

    // ------------------------------------------------------------------ furniture tags and the escape door

    static void Build_PartsRooms()
    {
        var s = NewStage<PartsManager>();
        GameObject Room(string name, bool start = false) => s.View(s.Room(name, start), name, 0, start);
        var living = Room("部屋", true);
        var bedroom = Room("寝室");
        var toilet = Room("トイレ");
        var exit = Room("出口ドア");
        foreach (string name in new[] { "玄関前", "玄関の扉", "テラススウィート", "ステージクリア" }) Room(name);

        // Each method lists the tags its handlers forward that an ObjReference class registers; the
        // others (テーブル, フクロウ, 宝箱, 宝箱の蓋, 脱出ドア) are no class's, so their taps only log.
        var bg02 = s.Method<Bg02Method>("窓", "窓開け", "ソファ下", "スウィートルーム棚", "ベランダスウィート");
        var bg03 = s.Method<Bg03Method>("絵画", "椅子", "椅子上げ", "玄関前移動", "絵画02", "絵画スウィートルーム");
        var bg04 = s.Method<Bg04Method>("トイレ移動", "寝室移動", "スウィートルームベッド", "スウィートルームベッドめくり");
        var bg05 = s.Method<Bg05Method>("ベッド", "左枕", "右枕", "左タオルケット", "右タオルケット", "PC机", "PCキーボード",
            "サイドデスク", "サイドデスク上", "サイドデスク下", "ベッド02");
        var bg06 = s.Method<Bg06Method>();
        var bg07 = s.Method<Bg07Method>("玄関ドア");
        var bg08 = s.Method<Bg08Method>("シンク", "トイレットペーパー", "トイレットペーパー上げ", "便器", "便器アップ01", "便器アップ02");
        var bg09 = s.Method<Bg09Method>("出口ドア");
        var bg10 = s.Method<Bg10Method>();
        var references = Go("ObjReference", s.root);
        foreach (Type reference in new[] { typeof(Ref.Window), typeof(Ref.SofaUnder), typeof(Ref.ShelfSweet), typeof(Ref.VerandaSweet),
            typeof(Ref.Art), typeof(Ref.Chair), typeof(Ref.EntranceFront), typeof(Ref.Art02), typeof(Ref.SweetArt), typeof(Ref.ToiletDoor),
            typeof(Ref.BedRoomDoor), typeof(Ref.SweetBed), typeof(Ref.Bed), typeof(Ref.PcDesk), typeof(Ref.SideDesk), typeof(Ref.Bed02),
            typeof(Ref.Entrance), typeof(Ref.Sink), typeof(Ref.ToiletPaper), typeof(Ref.Toilet), typeof(Ref.Entrance01) })
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(reference).Invoke(references, null);

        // Furniture objects named after the handler their tap runs; the ones tapped in a close-up are in it.
        void Handlers(GameObject where, BaseBgMethod method, params string[] names)
        {
            foreach (string name in names) Tappable(name, where, PartsCall(method, name));
        }
        void CloseUp(string uptag, BaseBgMethod method = null, params string[] handlers) => Handlers(s.CloseUp(uptag), method, handlers);

        Handlers(living, bg02, "OnWindow", "OnSofaUnder", "OnShelfSweet", "OnVerandaSweet");
        Handlers(living, bg03, "OnArt", "OnChair", "OnFrontEntrance", "OnTable", "OnArt02", "OnArtSweet");
        Handlers(living, bg04, "OnToiletDoor", "OnBedRoomDoor");
        Handlers(living, bg06, "OnOwl", "OnTreasureChest", "OnTreasureChestSwitch");
        Handlers(living, bg07, "OnEntranceDoor");
        Handlers(living, bg09, "OnEscapeDoorUp");
        Handlers(bedroom, bg04, "OnSweetBed");
        Handlers(bedroom, bg05, "OnBed", "OnPCDesk", "OnSideDesk", "OnBed02");
        Handlers(toilet, bg08, "OnSink", "OnToiletPaper", "OnToilet");
        Handlers(exit, bg10, "OnEscapeDoor");
        CloseUp("窓閉め", bg02, "OnWindowOpen");
        CloseUp("椅子", bg03, "OnChairUp");
        CloseUp("ベッドスウィート", bg04, "OnSweetBedOpen");
        CloseUp("ベッド", bg05, "OnPillowLeft", "OnPillowRight", "OnTowelLeft", "OnTowelRight");
        CloseUp("PC", bg05, "OnPCKeyboard");
        CloseUp("サイドデスク", bg05, "OnSideDeskTop", "OnSideDeskBottom");
        CloseUp("トイレットペーパー", bg08, "OnToiletPaperUp");
        CloseUp("便器", bg08, "OnToiletUp01", "OnToiletUp02");
        foreach (string uptag in new[] { "窓開け", "ソファ下", "棚スウィート", "絵画", "椅子上げ", "絵画02", "絵画スウィート", "ベッドスウィート02",
            "ベッド左枕を持ち上げ", "ベッド右枕を持ち上げ", "ベッド左タオルケットを持ち上げ", "ベッド右タオルケットを持ち上げ", "PCキーボード",
            "サイドデスク上開け", "サイドデスク下開け", "ベッド02", "シンク", "トイレットペーパー上げ", "便器上げ01", "便器上げ02", "鍵穴スウィート" })
            s.CloseUp(uptag);

        // The escape door: its open clips end by telling it so; its key holes open close-ups, and
        // turning the key sets it half open.
        var door = Tappable("脱出ドア", exit, s.root.GetComponent<PartsManager>().OnClearDoor);
        var animator = door.gameObject.AddComponent<Animator>();
        animator.SetClip("ドア開く", 1f, new AnimationEventData(1f, "OpenAnimaFinished"));
        animator.SetClip("途中からドア開く", 0.5f, new AnimationEventData(0.5f, "OpenAnimaFinished"));
        animator.SetClip("半開き", 0.5f);
        var escape = door.gameObject.AddComponent<Ref.EscapeDoor>();
        Tappable("鍵穴", exit, escape.OnKeyUp);
        Tappable("鍵穴スウィート", exit, escape.OnKeySweetUp);
        Tappable("鍵を回す", s.CloseUp("鍵穴"), escape.SetHalfOpen);
    }

    // ------------------------------------------------------------------ small parts

    static void Build_PartsMisc()
    {
        var s = NewStage<PartsManager>();
        var room = s.View(s.Room("部屋", true), "部屋", 0, true);

        // A rock falling now and then, back up and hidden 2 s later (at the top right, clear of the
        // objects tapped).
        var rock = Go("落石", Go("岩", room));
        rock.transform.parent.localPosition = new Vector3(2.6f, 4.3f, 0);
        rock.AddComponent<SpriteRenderer>().sprite = new Sprite();
        rock.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        Tween<TweenPosition>(rock, 0.5f).to = new Vector3(0, -2, 0);
        Set(rock.transform.parent.gameObject.AddComponent<QuakeRock>(), "rock", rock);

        // Drug_ drags its object with the finger, 0.3 at most from where it lies, through the main
        // camera (the room's); the points to drag over lie 0.2 apart to its right.
        s.root.GetComponentInChildren<BgCamera>().gameObject.tag = "MainCamera";
        var drag = Tappable("ドラッグ", room);
        var drug = drag.gameObject.AddComponent<Drug_>();
        drag.ondown.Add(new EventDelegate(drug.OnPress));
        drag.onmove.Add(new EventDelegate(drug.OnDrag));
        Vector3 at = drag.transform.localPosition;
        drug.limit_on = true;
        drug.limit_min = new Vector2(at.x - 0.3f, at.y - 0.3f);
        drug.limit_max = new Vector2(at.x + 0.3f, at.y + 0.3f);
        for (int i = 1; i <= 3; i++) Go("ドラッグ先" + i, room).transform.position = drag.transform.position + new Vector3(0.2f * i, 0, 0);

        // Opantsu turns its pointer Rota to the finger while it is held on Col (in a close-up, seen
        // through the UpCamera).
        Tappable("Opantsu", room, () => BaseGameManager.Instance.GetUpScreen.Show("ポインター"));
        var pointer = Go("Opantsu", s.CloseUp("ポインター"));
        pointer.AddComponent<Opantsu>();
        var col = Go("Col", pointer);
        col.transform.position = UpCentre;
        col.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        Go("Rota", pointer).transform.position = UpCentre + new Vector3(0, -3, 0);

        // Labels: the frame rate every 0.5 s, and a label copying another's text once.
        var fps = Go("FPS", room);
        Set(fps.AddComponent<FPSCheck>(), "_label", fps.AddComponent<UILabel>());
        var copybase = Set(Go("ラベル元", room).AddComponent<UILabel>(), "_text", "写される文");
        var copy = Go("ラベル写し", room);
        Set(Set(copy.AddComponent<UILabelCopy>(), "label", copy.AddComponent<UILabel>()), "copybase", copybase);

        // A sprite put on its sorting layer and order.
        var sorted = Go("並び順", room);
        sorted.AddComponent<SpriteRenderer>();
        Set(Set(sorted.AddComponent<SortingLayer>(), "layerName", "Front"), "orderInLayer", 3);

        // Parts run by their events: a sprite hidden, renderers faded (hidden ones too), listeners
        // called at the end of a clip, a string sent on.
        var picture = Go("消える絵", room).AddComponent<SpriteRenderer>();
        var hider = Go("消し役", room).AddComponent<GameObjInActive>();
        Tappable("消す", room, () => hider.Execute(picture));
        var faded = Go("半透明", room);
        var renderers = faded.AddComponent<RenderersData>();
        Go("半透明の絵", faded).AddComponent<SpriteRenderer>();
        Go("隠れた絵", faded, false).AddComponent<SpriteRenderer>();
        Tappable("薄くする", room, () => renderers.SetMaterialAlpha(0.5f));
        var musicbox = Tappable("オルゴール", room);
        var animator = musicbox.gameObject.AddComponent<Animator>();
        animator.SetClip("play", 0.5f, new AnimationEventData(0.5f, "Execute"));
        Set(musicbox.gameObject.AddComponent<AddEventSystem>(), "addevent", new UnityEvent());
        musicbox.onclick.Add(new EventDelegate(() => animator.Play("play")));
        Go("送り手", room).AddComponent<SenderSystem>();

        // A cloud (one tenth of a unit wide) that drifts left once something starts it.
        var cloud = Go("雲", room);
        cloud.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        var cloudsprite = cloud.AddComponent<SpriteRenderer>();
        cloudsprite.sprite = new Sprite();
        Set(cloud.AddComponent<EffectCloud>(), "renderer", cloudsprite);
    }
}
