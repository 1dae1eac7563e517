// Stage 20 (the pyramid's room 05, with rooms 01 to 04 behind it).
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    /// <summary>
    /// Builds stage 20: the five-room world from St16World, every earlier room's tappables bound to
    /// GameStage20's handlers, room 05's torch, chest, pedestal and web-covered clear door, their
    /// close-ups and a ten-key keypad.
    /// </summary>
    static void Build_Stage20()
    {
        var s = NewStage<GameStage20>();
        var stage = s.root.GetComponent<GameStage20>();
        // The views below are read by view name (左部屋01, 単独部屋04, 単独部屋05 and so on), so each name
        // used here has to come out of St16World for these room names.
        var views = St16World(s, "単独部屋05", "部屋01", "部屋02", "部屋03", "部屋04", "部屋05");

        // Rooms 01 to 04 (the earlier stages', their doors open)
        Tappable("棺", views["左部屋01"], stage.OnCoffin);
        Tappable("部屋02ドア", views["中央部屋01"], stage.OnRoom02Door);
        Tappable("ナイフ", views["右部屋01"], stage.OnKnife);
        Tappable("柵", views["中央部屋02"], stage.OnFence);
        Tappable("柵開St17", views["中央部屋02"], stage.OnRoom03Door);
        Tappable("ラクダ像", views["右部屋02"], stage.OnCamel);
        Tappable("壁絵St17", views["右部屋02"], stage.OnWallPic);
        Tappable("つるはし", views["単独部屋03"], stage.OnPickaxe);
        Tappable("穴後St18", views["単独部屋03"], stage.OnRoom04Door);
        Tappable("部屋05ドア", views["単独部屋04"], stage.OnRoom05Door);

        // 左部屋02: the collection piece behind a web, burnt with the torch
        var left = views["左部屋02"];
        Tappable("コレクション蜘蛛の巣", left, stage.OnCollectionNet);
        // The collection piece gets the same false flag as the other hidden parts, and a
        // one-second Slide with offsets 0 and 0.2.
        var collection = Tappable("コレクション04", left, stage.OnCollection, false);
        Slide(collection, 1f, 0, 0.2f);
        Prop("コレクション炎", left, false);

        // 単独部屋05: the torch, the chest, the pedestal and the clear door under a web
        var room = views["単独部屋05"];
        Tappable("松明", room, stage.OnFireWood);
        Tappable("宝箱", room, stage.OnBox);
        Tappable("台座", room, stage.OnPedestal);
        Prop("台座後St20", room, false);
        DoorAnimator(Tappable("クリアドア", room, stage.OnClearDoor).gameObject);
        // The web over the clear door gets a SpriteRenderer added after Tappable builds it, as the
        // thread in the door close-up does.
        Tappable("蜘蛛の巣St20", room, stage.OnSpiderNest).gameObject.AddComponent<SpriteRenderer>();

        // Close-ups
        s.CloseUp("ナイフSt17");
        s.CloseUp("柵St19");
        s.CloseUp("棺St19");
        s.CloseUp("ラクダ像St20");
        s.CloseUp("壁絵St19");
        Tappable("つるはし先", s.CloseUp("アイテムつるはしSt18"), stage.OnUpPickaxe);
        s.CloseUp("アイテムつるはしアップSt19");
        s.CloseUp("アイテム松明St03");
        s.CloseUp("アイテム宝石St20");

        Tappable("宝箱蓋", s.CloseUp("箱閉St20"), stage.OnUpBox);
        var open = s.CloseUp("箱開St20");
        Tappable("開いた宝箱", open, stage.OnUoBoxopen);
        var jewel = Tappable("アイテム宝石St20", open, stage.OnJewel);
        Slide(jewel, 1f, 0, -0.2f);

        var pedestal = s.CloseUp("台座St20");
        Tappable("台座くぼみ", pedestal, stage.OnUpPedestal);
        // 台座後St20 is made twice, once in the room and once in this close-up, under different
        // parents and each with the false flag.
        Prop("台座後St20", pedestal, false);

        var door = s.CloseUp("ドアSt20");
        var web = Tappable("糸タップSt20", door, stage.OnUpSpiderNest);
        // Alpha runs from 1 to 0 over one second, so playing this tween forward fades the thread
        // out.
        var burn = Tween<TweenAlpha>(web.gameObject, 1f);
        web.gameObject.AddComponent<SpriteRenderer>();
        burn.from = 1;
        burn.to = 0;
        // The torch effect gets an Animator with the clip "move" and 2f as SetClip's second
        // argument, as the chalice of stage 18 does.
        Prop("松明使用後", door).gameObject.AddComponent<Animator>().SetClip("move", 2f);

        var keypad = s.CloseUp("テンキーSt20");
        Prop("ランプOK", keypad, false);
        Prop("ランプNG", keypad, false);
        var tenkey = Go("テンキーマネージャ", keypad).AddComponent<TenkeySt20>();
        for (int i = 0; i < 10; i++)
        {
            var key = Tappable(i.ToString(), tenkey.gameObject, null, true, keypad.transform).gameObject;
            // key is declared inside the loop, so each lambda keeps its own key, named "0" to "9"
            // by i.ToString(); capturing i instead would hand every click the loop's final value,
            // 10.
            key.GetComponent<BgObjEvent>().onclick.Add(new EventDelegate(() => tenkey.OnBtn(key)));
        }
    }
}
