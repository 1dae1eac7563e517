// Stage 11 (one room: the gauge panel above the door) and the pyramid of rooms stages 11-15 share.
using System.Collections.Generic;
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    /// <summary>
    /// The rooms of stages 11-15, up to room `last` (1..5), as BaseGameManager's back-arrow /
    /// IMoveFade tables and the stages' own IMoveFade name them, with their map slots:
    /// 部屋01/単独部屋01 (0), 部屋02 左/中央/右部屋02 (1, 2, 3), 部屋03 左/中央/右部屋03 (4, 5, 6),
    /// 部屋04/単独部屋04 (7), 部屋05/単独部屋05 (8). Only the start view and its room are active.
    /// </summary>
    static Dictionary<string, GameObject> St1115Pyramid(Stage s, int last, string startview)
    {
        var rooms = new (string room, (string view, int slot)[] views)[]
        {
            (Const.mainroom01, new[] { ("単独部屋01", 0) }),
            (Const.mainroom02, new[] { ("左部屋02", 1), (Const.centerroom02, 2), (Const.rightroom02, 3) }),
            (Const.mainroom03, new[] { ("左部屋03", 4), (Const.centerroom03, 5), ("右部屋03", 6) }),
            (Const.mainroom04, new[] { (Const.soloroom04, 7) }),
            (Const.mainroom05, new[] { (Const.soloroom05, 8) }),
        };
        var views = new Dictionary<string, GameObject>();
        for (int i = 0; i < last; i++)
        {
            bool start = System.Array.Exists(rooms[i].views, v => v.view == startview);
            var room = s.Room(rooms[i].room, start);
            foreach (var (view, slot) in rooms[i].views)
                views[view] = s.View(room, view, slot, view == startview);
        }
        return views;
    }

    static void Build_Stage11()
    {
        var s = NewStage<GameStage11>();
        var stage = s.root.GetComponent<GameStage11>();
        var view = St1115Pyramid(s, 1, "単独部屋01")["単独部屋01"];

        Tappable("扉上のパネル", view, stage.OnTapCounter);
        DoorAnimator(Tappable("クリアドア", view, stage.OnDoor).gameObject);

        var panel = s.CloseUp("パネルSt11");
        var input = Prop("ゲージインプットSt11", panel).gameObject;
        Prop("ゲージOKSt11", panel, false);
        Prop("ゲージNGSt11", panel, false);
        // The needle's clip is longer than the 100 frames the gauge needs; its end is the NG.
        DoorAnimator(Go("時計針St11", panel), "move", 3f);

        // The gauge and its button are the input face: hidden with it once the gauge is OK.
        var push = Go("ゲージマネ", input).AddComponent<GaugePush>();
        var gauge = Go("ゲージ", push.gameObject);
        gauge.transform.localScale = new Vector3(0, 1, 0);
        var button = Tappable("ボタン", push.gameObject, null, true, panel.transform);
        button.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite();
        button.ondown.Add(new EventDelegate(push.OnBtn));
        button.onup.Add(new EventDelegate(push.ReleaseBtn));
        Set(push, "gaugeobj", gauge);
        Set(push, "btn", button.gameObject);
    }
}
