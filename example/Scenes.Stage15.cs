// Stage 15: knife, rope, bag, clay, clay key, key, box, oil, gears, clear door; collection 03.
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage15()
    {
        var s = NewStage<GameStage15>();
        var stage = s.root.GetComponent<GameStage15>();
        // A last of 5 builds all five rooms with all nine map slots. Only 単独部屋05 and its room
        // start active.
        var views = St1115Pyramid(s, 5, Const.soloroom05);
        var view = views[Const.soloroom05];

        // These four doors step back through the rooms in order, from 単独部屋01 in room 01 up to
        // 単独部屋04.
        Tappable("部屋02ドア", views["単独部屋01"], stage.OnRoom02Door);
        Tappable("部屋03ドア", views[Const.centerroom02], stage.OnRoom03Door);
        Tappable("部屋04ドア", views[Const.centerroom03], stage.OnRoom04Door);
        Tappable("部屋05ドア", views[Const.soloroom04], stage.OnRoom05Door);

        Tappable("アイテムナイフSt15", view, stage.OnKnife);
        Tappable("ロープオブジェクトSt15", view, stage.OnRope);
        var bag = Tappable("アイテム袋St15", view, stage.OnBag);
        Slide(bag, 1f, 0, -0.3f);
        Tappable("壁画", view, stage.OnSt12Pic);
        Tappable("聖火台", view, stage.OnBonFire);
        Tappable("箱St15", view, stage.OnBox);
        Tappable("歯車", view, stage.OnGearBox);
        Prop("クリアランプ", view, false);
        DoorAnimator(Tappable("クリアドア", view, stage.OnClearDoor).gameObject);

        s.CloseUp("アイテムナイフSt08");
        // The bag has two close-ups. 袋の口 is tapped on the closed bag, and the clay is taken from
        // the opened bag's close-up.
        Tappable("袋の口", s.CloseUp("アイテムバッグSt15"), stage.OnUpBag);
        Tappable("粘土", s.CloseUp("アイテムバッグ開St15"), stage.OnClay);
        s.CloseUp("アイテム粘土St15");
        var wall = s.CloseUp("壁絵St15");
        Tappable("壁絵のくぼみ", wall, stage.OnUpSt12Pic);
        // The clay in the wall picture starts hidden.
        Prop("壁絵粘土St15", wall, false);
        s.CloseUp("アイテム粘土鍵St15");
        s.CloseUp("アイテム鍵St15");

        Tappable("錠St15", s.CloseUp("箱閉St15"), stage.OnUpBox);
        var open = s.CloseUp("箱開St15");
        Tappable("箱の蓋", open, stage.OnUpBoxOpen);
        var oil = Tappable("アイテムオイルSt15", open, stage.OnOil);
        Slide(oil, 0.5f, 0, -0.3f);
        s.CloseUp("アイテムオイルSt15");

        var gears = s.CloseUp("歯車St15");
        Tappable("歯車の軸", gears, stage.OnUpGearBox);
        // Three gears, 歯車01 to 歯車03, each given a two-second full-turn rotation tween.
        for (int i = 1; i <= 3; i++)
        {
            var turn = Tween<TweenRotation>(Prop("歯車0" + i, gears).gameObject, 2f);
            // Gear 02 (i even) turns -360 while gears 01 and 03 turn 360, so each gear spins the
            // opposite way to its neighbour.
            turn.to = new Vector3(0, 0, i % 2 == 0 ? -360 : 360);
        }
        // Collection item 03 sits in the gear close-up and starts hidden.
        Tappable("コレクション03", gears, stage.OnCollection03, false);
    }
}
