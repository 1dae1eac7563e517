// The host's part of the scenes: one builder per scene name (a static method named Build_<Scene>,
// in this file or in a Scenes.*.cs part beside it), creating only the objects the scripts look up,
// tap or bind, named as the scripts name them. Art is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EscapeSystem;
using UI;
using UI.TextWindowExtention.Option;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Kit;

public static partial class Scenes
{
    /// <summary>Every scene this host can build.</summary>
    public static IEnumerable<string> Names => Builders.Select(m => m.Name.Substring("Build_".Length));

    /// <summary>
    /// Every static method of Scenes, public or not, whose name starts with Build_, sorted by name;
    /// helpers such as St21Pyramid or Cam never match, so a new scene needs only a new Build_
    /// method.
    /// </summary>
    static IEnumerable<MethodInfo> Builders => typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
        .Where(m => m.Name.StartsWith("Build_")).OrderBy(m => m.Name);

    /// <summary>
    /// Names the two scene layers, then registers each builder under its name without the prefix,
    /// so Build_Stage20 becomes Stage20 and Build_UI becomes UI.
    /// </summary>
    public static void Register()
    {
        EngineHost.SetLayerName(BgLayer, "BgObj");
        EngineHost.SetLayerName(UpLayer, "UpObj");
        foreach (var m in Builders)
        {
            // CreateDelegate to Action throws ArgumentException for a Build_ method that takes
            // parameters or returns a value, so every builder must be a parameterless void method.
            var build = (Action)Delegate.CreateDelegate(typeof(Action), m);
            // The registered callback runs ResetLayout before the builder each time the scene is
            // built; build is a new variable each pass, so each name keeps its own builder.
            EngineHost.RegisterScene(m.Name.Substring("Build_".Length), () => { ResetLayout(); build(); });
        }
    }

    /// <summary>
    /// Puts the camera over the centre's x and y but pulls it back to z -10, so that, looking along
    /// +z as Unity cameras do, it sees what lies at greater z.
    /// </summary>
    static Camera Cam(string name, GameObject parent, Vector3 centre)
    {
        var go = Go(name, parent);
        go.transform.position = new Vector3(centre.x, centre.y, -10);
        return go.AddComponent<Camera>();
    }

    // ------------------------------------------------------------------ UI scene

    static void Build_UI()
    {
        var root = Go("UI Root");
        root.layer = UILayer;
        var manager = root.AddComponent<UIManager>();

        var cam = Cam("Camera", root, UICentre);
        cam.gameObject.AddComponent<UICamera>();

        // Tool bars
        var toolbarobj = Go("ToolBar", root);
        var toolbar = toolbarobj.AddComponent<UIToolBar>();
        var topbar = Go("Topbar", toolbarobj);
        // TopbarObj is a plain object: its fields are filled one by one with Set and then the
        // whole object is stored on the toolbar.
        var topbarobj = new UIToolBar.TopbarObj();
        Set(topbarobj, "body", topbar);
        // Home and Select get no callback and sit at the same height, 2.4 either side of the
        // centre.
        Set(topbarobj, "home", ButtonOf(Button("Home", topbar, null, true, -2.4f, 4.6f)));
        Set(topbarobj, "select", ButtonOf(Button("Select", topbar, null, true, 2.4f, 4.6f)));
        Set(toolbar, "topbar", topbarobj);

        var bottom = Go("Bottombar", toolbarobj);
        var bottombar = bottom.AddComponent<UIBottombar>();
        Set(bottombar, "left", Arrow(Button("LeftArrow", bottom, toolbar.OnLeftArrow, true, -2.4f, -4.6f)));
        Set(bottombar, "right", Arrow(Button("RightArrow", bottom, toolbar.OnRightArrow, true, 2.4f, -4.6f)));
        Set(bottombar, "back", Arrow(Button("BackArrow", bottom, toolbar.OnBackArrow, true, 0, -4.6f)));
        // UpClose and BgUpClose take BackArrow's 0, -4.6, so the three overlap in place; BgUpClose
        // is the one made with the false flag.
        Set(bottombar, "upclose", ButtonOf(Button("UpClose", bottom, null, true, 0, -4.6f)));
        Set(bottombar, "bgupclose", ButtonOf(Button("BgUpClose", bottom, null, false, 0, -4.6f)));
        var joy = Go("JoyStick", bottom);
        var joystick = joy.AddComponent<UIJoyStick>();
        Set(joystick, "joystick", Go("Stick", joy).AddComponent<UI2DSprite>());
        // Set returns the object it filled, which is why the StickBg sprite, with _height 200, can
        // go straight into the joystick's bgsprite.
        Set(joystick, "bgsprite", Set(Go("StickBg", joy).AddComponent<UI2DSprite>(), "_height", 200));
        Set(bottombar, "joystick", joystick);
        Set(toolbar, "bottombar", bottombar);

        // Map
        var map = Go("Map", root).AddComponent<PyramidMap>();
        // Ten slots, Slot0 to Slot9, match the map slots St21Pyramid hands out: its six rooms hold
        // 3+1+1+3+1+1 = 10 views, numbered 0 to 9.
        Set(map, "slots", Enumerable.Range(0, 10).Select(i => Go("Slot" + i, map.gameObject)).ToList());

        // Menu
        var menuobj = Go("Menu", root);
        var menu = menuobj.AddComponent<UIMenu>();
        var menubody = Go("MenuBody", menuobj, false);
        // The menu's button holder is read, filled and then written back at the end of the block,
        // so the menu ends up with the filled holder whether Get hands out the stored object or a
        // copy of it.
        object buttons = Get(menu, "button");
        Set(buttons, "home", ButtonOf(Button("MenuHome", menubody, menu.OnHome, true, -1.5f, 2)));
        Set(buttons, "stageselect", ButtonOf(Button("MenuSelect", menubody, menu.OnSelect, true, 0, 2)));
        Set(buttons, "back", ButtonOf(Button("MenuBack", menubody, menu.OnBack, true, 1.5f, 2)));
        Set(buttons, "hint", ButtonOf(Button("MenuHint", menubody, menu.OnHint, true, -1.5f, 0)));
        Set(buttons, "answer", ButtonOf(Button("MenuAnswer", menubody, menu.OnAnswer, true, 0, 0)));
        Set(buttons, "mail", ButtonOf(Button("MenuMail", menubody, menu.OnMail, true, 1.5f, 0)));
        Set(menu, "button", buttons);
        Set(menu, "body", menubody);
        var web = Go("HintWebView", menuobj).AddComponent<NGUIWebview>();
        Set(web, "pageurl", "hint/index.php");
        Set(menu, "hintwebview", web);
        var hint = Go("HintView", menubody);
        var hintview = hint.AddComponent<UIHintView>();
        var hintscroll = Go("HintScroll", hint);
        Set(hintscroll.AddComponent<UIPanel>(), "_clipsize", new Vector2(300, 64));
        Set(hintview, "scrollview", hintscroll.AddComponent<UIScrollView>());
        Set(hintview, "center", hintscroll.AddComponent<UICenterOnChild>());
        Set(hintview, "textlabel", Go("HintText", hintscroll).AddComponent<UILabel>());
        Set(hintview, "body", Go("HintBody", hint));
        Set(hintview, "editor_button", Button("HintEditor", hint));
        Set(hintview, "hinttextdl", hint.AddComponent<HintTextDL>());
        Set(menu, "hintview", hintview);
        var hintclose = Go("HintClose", menuobj, false);
        Button("HintCloseButton", hintclose, menu.OnHintClose, true, 0, -2);
        Set(menu, "hintclose", hintclose);
        // An empty list of download paths is set rather than leaving the field unset.
        Set(menu, "dltextpaths", new List<string>());
        // Range(1, 25) yields 1 to 25, so the entries are MenuStage1 to MenuStage25, one per
        // stage, each made with the false flag.
        Set(menu, "stages", Enumerable.Range(1, 25).Select(i => Go("MenuStage" + i, menubody, false)).ToList());

        // Text window
        var textobj = Go("TextWindow", root);
        var text = textobj.AddComponent<UITextWindow>();
        var body = Go("Body", textobj, false);
        var window = Go("Window", body);
        var label = Go("Label", window);
        var windowlabel = label.AddComponent<UITextWindowLabel>();
        Set(windowlabel, "label", label.AddComponent<UILabel>());
        var plate = Go("NamePlate", body);
        var nameplate = plate.AddComponent<UITextWindowNamePlate>();
        Set(nameplate, "label", plate.AddComponent<UILabel>());
        var chara = Go("Chara", body).AddComponent<UITextWindowChara>();
        var send = Button("SendButton", body, text.OnSend, true, 2.4f, -3.6f);
        Set(text, "body", body);
        Set(text, "windowlabel", windowlabel);
        Set(text, "nameplate", nameplate);
        Set(text, "chara", chara);
        Set(text, "textasset", new TextDataAsset());
        // The window keeps the send button's BoxCollider2D rather than the button itself, which
        // needs Button to have added that collider.
        Set(text, "sendbutton", send.GetComponent<BoxCollider2D>());

        // Stage clear
        var clearobj = Go("StageClear", root);
        var clear = clearobj.AddComponent<UIStageClear>();
        var clearbody = Go("ClearBody", clearobj, false);
        Button("ClearHome", clearbody, clear.OnHome, true, -1.5f, -1);
        Button("ClearSelect", clearbody, clear.OnSelect, true, 0, -1);
        Button("ClearMail", clearbody, clear.OnMail, true, 1.5f, -1);
        Set(clear, "body", clearbody);

        // The part of the UI scene that belongs to the scene it is loaded beside (a UI_<Scene> method
        // of a Scenes part, e.g. UI_Opening: the opening's pages), if it has one.
        typeof(Scenes).GetMethod("UI_" + SceneManager.GetActiveScene().name, BindingFlags.Static | BindingFlags.NonPublic)?.Invoke(null, new object[] { root });
    }

    static ButtonObj ButtonOf(UIButton button) => Set(new ButtonObj(), "button", button);

    /// <summary>
    /// The arrow wraps the button's UI2DSprite, not the button, so Button must leave one on the
    /// object for _arrow to be filled.
    /// </summary>
    static UIBottombar.ArrowObj Arrow(UIButton button) => Set(new UIBottombar.ArrowObj(), "_arrow", button.GetComponent<UI2DSprite>());

    // ------------------------------------------------------------------ stage skeleton

    /// <summary>The parts every stage scene holds, filled in by the stage's own builder.</summary>
    public class Stage
    {
        /// <summary>
        /// root is the stage manager object; rooms, ups and items are its BgObjManager,
        /// UpScreenManager and ItemManager children, all set by NewStage.
        /// </summary>
        public GameObject root, rooms, ups, items;
        public BgObjManager bgobj;
        /// <summary>
        /// One list per stage, appended to by every View call.
        /// </summary>
        readonly List<BgObjManager.StageID> stageids = new List<BgObjManager.StageID>();

        /// <summary>A room (parent tag) under BgObjManager; only the start room is active.</summary>
        public GameObject Room(string parenttag, bool active = false) => Go(parenttag, rooms, active);

        /// <summary>A view (child tag) of a room, with its map slot; only the start view is active.</summary>
        public GameObject View(GameObject room, string childtag, int mapslot, bool active = false)
        {
            var view = new BgObjManager.StageID();
            view.viewtag = childtag;
            // The map slot becomes the view's id; St21Pyramid numbers views from 0 upward in
            // creation order.
            view.id = mapslot;
            stageids.Add(view);
            // The same list is set again after each add, so bgobj holds every view made so far,
            // whatever order the calls come in.
            Set(bgobj, "stageids", stageids);
            return Go(childtag, room, active);
        }

        /// <summary>A close-up (up tag) under UpScreenManager.</summary>
        public GameObject CloseUp(string uptag)
        {
            var up = Go(uptag, ups);
            // Each close-up gets an UpObj component on its own object.
            up.AddComponent<UpObj>();
            return up;
        }

        /// <summary>Components of the stage manager object (BgNNMethod, ...).</summary>
        public T Method<T>(params string[] tags) where T : BaseBgMethod
        {
            var method = root.AddComponent<T>();
            // Each tag string becomes an EventTag with its tag field set, kept in the order given.
            Set(method, "eventtags", tags.Select(t => Set(new BaseBgMethod.EventTag(), "tag", t)).ToList());
            return method;
        }
    }

    /// <summary>The stage manager object with its cameras, rooms, close-ups, input and item box.</summary>
    public static Stage NewStage<T>() where T : BaseGameManager
    {
        var s = new Stage();
        s.root = Go(typeof(T).Name);
        // The game manager T goes on the root first, then CommonMethod and ObjReferenceGroup on
        // the same object.
        s.root.AddComponent<T>();
        s.root.AddComponent<CommonMethod>();
        s.root.AddComponent<ObjReferenceGroup>();

        var cams = Go("CameraController", s.root);
        cams.AddComponent<CameraController>();
        // The background and close-up cameras sit over BgCentre and UpCentre; UpScreenManager is
        // moved to UpCentre as well, so the close-ups lie under UpCamera.
        Cam("BgCamera", cams, BgCentre).gameObject.AddComponent<BgCamera>();
        Cam("UpCamera", cams, UpCentre).gameObject.AddComponent<UpCamera>();

        s.rooms = Go("BgObjManager", s.root);
        // Only the two manager objects themselves are given BgLayer and UpLayer here.
        s.rooms.layer = BgLayer;
        s.bgobj = s.rooms.AddComponent<BgObjManager>();
        s.ups = Go("UpScreenManager", s.root);
        s.ups.layer = UpLayer;
        s.ups.transform.position = UpCentre;
        s.ups.AddComponent<UpScreenManager>();

        var input = Go("InputEventTrigger", s.root).AddComponent<InputEventTrigger>();
        // Each mask has one bit, for its own layer: with a layer number of 8 the mask would be 1
        // << 8 = 256.
        Set(input, "bgobjlayers", (LayerMask)(1 << BgLayer));
        Set(input, "upobjlayers", (LayerMask)(1 << UpLayer));

        s.items = Go("ItemManager", s.root);
        s.items.AddComponent<ItemManager>();
        for (int i = 0; i < 8; i++)
            Button("Slot" + i, s.items, null, false, -2.45f + i * 0.7f, -3.8f);

        return s;
    }

    // ------------------------------------------------------------------ Stage01

    static void Build_Stage01()
    {
        var s = NewStage<GameStage01>();
        var stage = s.root.GetComponent<GameStage01>();
        // Stage 01 has one room and one view, both named 単独部屋, both active at the start, with the
        // view on map slot 0.
        var view = s.View(s.Room("単独部屋", true), "単独部屋", 0, true);

        var statue = Tappable("石像St01", view, stage.OnStatue);
        // The statue's Animation gets the clip StatueAnima, with 3f as SetClip's second argument.
        statue.gameObject.AddComponent<Animation>().SetClip("StatueAnima", 3f);
        Tappable("床絵", view, stage.OnFloorPiture);
        Tappable("アイテム土器02", view, stage.OnItemStatue02);
        var door = Tappable("クリアドア", view, stage.OnClearDoor);
        DoorAnimator(door.gameObject);
        Prop("クリアランプ", view, false);
        Prop("クリアドアマスク", view, false);
        Prop("砂埃", view, false);

        var armup = s.CloseUp("石像アップ");
        var arm = Go("石像入力", armup).AddComponent<StatueArm>();
        for (int i = 0; i < 3; i++)
        {
            var part = Tappable(i.ToString(), arm.gameObject, null, true, armup.transform);
            // Each arm part is a RotationButton whose self tween turns it to 90 degrees on z over
            // 0.5, with the part's own BoxCollider2D as coll2D.
            var rotation = part.gameObject.AddComponent<EscapeSystem.StoneInput.RotationButton>();
            var tween = Tween<TweenRotation>(part.gameObject, 0.5f);
            tween.to = new Vector3(0, 0, 90);
            Set(rotation, "self", tween);
            Set(rotation, "coll2D", part.GetComponent<BoxCollider2D>());
            GameObject armobj = part.gameObject;
            // armobj is a new variable each pass, so arm.OnArm receives the part that was tapped,
            // named "0", "1" or "2".
            part.onclick.Add(new EventDelegate(() => arm.OnArm(armobj)));
        }
        s.CloseUp("床絵St01");
        s.CloseUp("土器02St02");
    }
}
