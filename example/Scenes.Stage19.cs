// Stage 19 (the pyramid's room 04, with rooms 01 to 03 behind it).
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage19()
    {
        var s = NewStage<GameStage19>();
        var stage = s.root.GetComponent<GameStage19>();
        var views = St16World(s, "単独部屋04", "部屋01", "部屋02", "部屋03", "部屋04");

        // Rooms 01 to 03 (the earlier stages', their doors open)
        Tappable("棺", views["左部屋01"], stage.OnCoffin);
        Tappable("部屋02ドア", views["中央部屋01"], stage.OnRoom02Door);
        Tappable("ナイフ", views["右部屋01"], stage.OnKnife);
        Tappable("柵", views["中央部屋02"], stage.OnFence);
        Tappable("柵開St17", views["中央部屋02"], stage.OnRoom03Door);
        Tappable("ラクダ像", views["右部屋02"], stage.OnCamel);
        var neck = Tween<TweenRotation>(Prop("ラクダ首", views["右部屋02"]).gameObject, 1f);
        neck.to = new Vector3(0, 0, -45);
        // the wall painting behind the camel's head: tappable once the neck is down
        Tappable("壁絵St17", views["右部屋02"], stage.OnWallPic).IsColl = false;
        Tappable("つるはし", views["単独部屋03"], stage.OnPickaxe);
        Tappable("穴後St18", views["単独部屋03"], stage.OnRoom04Door);

        // 単独部屋04: the chest and the clear door (its key is in the chest)
        var room = views["単独部屋04"];
        Tappable("宝箱", room, stage.OnBox);
        DoorAnimator(Tappable("クリアドア", room, stage.OnClearDoor).gameObject);
        Prop("クリアランプ", room, false);

        // Close-ups
        s.CloseUp("ナイフSt17");
        s.CloseUp("柵St19");
        s.CloseUp("棺St19");
        Tappable("つるはし先", s.CloseUp("アイテムつるはしSt18"), stage.OnUpPickaxe);
        s.CloseUp("アイテムつるはしアップSt19");
        s.CloseUp("壁絵St19");
        s.CloseUp("アイテム鍵St19");

        var camel = s.CloseUp("ラクダ像St19");
        var upneck = Tappable("ラクダ首", camel, stage.OnUpCamel);
        Tween<TweenRotation>(upneck.gameObject, 1f).to = new Vector3(0, 0, -45);

        Tappable("宝箱蓋", s.CloseUp("宝箱閉St19"), stage.OnUpBox);
        var open = s.CloseUp("箱開St19");
        Tappable("開いた宝箱", open, stage.OnBoxOpen);
        var key = Tappable("アイテム鍵St19", open, stage.OnKey);
        Slide(key, 1f, 0, -0.2f);

        var keypad = s.CloseUp("テンキーSt19");
        var tenkey = Go("テンキーマネージャ", keypad).AddComponent<TenkeySt19>();
        St16Dials(tenkey, keypad, tenkey.OnBtn00, tenkey.OnBtn01, tenkey.OnBtn02);
    }
}
