// Stage 22: the wings that darken the left room and show the marks, and the three-dial door keypad.
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    /// <summary>
    /// The round art of 左部屋01 (stages 22 and 25): the two wings (shown when closed) with their
    /// tappable halves, the dark overlays and the three marks seen in full darkness.
    /// </summary>
    static void St22Wings(GameObject view, EventDelegate.Callback onleft, EventDelegate.Callback onright)
    {
        Tappable("左翼", view, onleft);
        Tappable("右翼", view, onright);
        foreach (string name in new[] { "左鳥羽St22", "右鳥羽St22", "真っ暗", "暗い", "マーク01", "マーク02", "マーク03" })
            Prop(name, view, false);
    }

    static void Build_Stage22()
    {
        var s = NewStage<GameStage22>();
        var stage = s.root.GetComponent<GameStage22>();
        var views = St21Pyramid(s, 2, "単独部屋02");

        var room = views["単独部屋02"];
        Tappable("アイテムツール", room, stage.OnTool);
        DoorAnimator(Tappable("クリアドア", room, stage.OnClearDoor).gameObject);
        Prop("クリアランプ", room, false);

        St22Wings(views["左部屋01"], stage.OnWingLeft, stage.OnWingRight);
        Tappable("部屋02扉", views["中央部屋01"], stage.OnRoom02Door);

        s.CloseUp("アイテムツールSt22");
        var up = s.CloseUp("テンキーSt22");
        Prop("テンキーOK", up, false);
        var keypad = Go("テンキーマネ", up).AddComponent<TenkeySt22>();
        St21Dials(keypad, up, keypad.OnBtn00, keypad.OnBtn01, keypad.OnBtn02);
    }
}
