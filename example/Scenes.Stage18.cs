// Stage 18 (the pyramid's room 03, with rooms 01 and 02 behind it).
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage18()
    {
        var s = NewStage<GameStage18>();
        var stage = s.root.GetComponent<GameStage18>();
        var views = St16World(s, "単独部屋03", "部屋01", "部屋02", "部屋03");

        // Rooms 01 and 02 (stages 16 and 17's, their doors and gate open)
        Tappable("部屋02ドア", views["中央部屋01"], stage.OnRoom02Door);
        Tappable("ナイフ", views["右部屋01"], stage.OnKnife);
        Tappable("柵開St17", views["中央部屋02"], stage.OnRoom03Door);

        // 単独部屋03: the wall to break, the pickaxe's parts, the bag, the chalice, the clear door
        var room = views["単独部屋03"];
        Tappable("穴前St18", room, stage.OnClack);
        Prop("穴後St18", room, false);
        Tappable("アイテム棒St18", room, stage.OnRod);
        Tappable("アイテム先St18", room, stage.OnFitting);
        Tappable("アイテム袋St18", room, stage.OnItemBag);
        Tappable("瓶St18", room, stage.OnChalice).gameObject.AddComponent<Animator>().SetClip("move", 2f);
        DoorAnimator(Tappable("クリアドア", room, stage.OnClearDoor).gameObject);
        Prop("クリアドアマスク", room, false);
        Prop("クリアランプ", room, false);

        // Close-ups: the items (the blade and the rod each take the other to make the pickaxe)
        Tappable("三日月", s.CloseUp("アイテム三日月St18"), stage.OnUpFitting);
        Tappable("ロッド", s.CloseUp("アイテムロッドSt18"), stage.OnUpRod);
        s.CloseUp("アイテムつるはしSt18");
        s.CloseUp("ナイフSt17");

        // the bag: crushed with the bar the pickaxe gives
        var bag = s.CloseUp("アイテム袋St18");
        Tappable("袋", bag, stage.OnUpBag);
        var crushed = Prop("アイテム袋潰した後", bag).gameObject;
        var fade = Tween<TweenAlpha>(crushed, 1.2f);
        fade.from = 0;
        fade.to = 1;
        var bar = Tappable("棒St18", bag, stage.BagBar, false);
        Slide(bar, 1.2f, 0, -0.3f);
        s.CloseUp("アイテム袋開けSt18");
        s.CloseUp("アイテム袋オイル漏れSt18");

        // the chalice: the bag poured into it while held (OilIn raises the oil from y 14.0)
        var chalice = s.CloseUp("瓶St18");
        Tappable("瓶", chalice, stage.OnUpChalice);
        var pour = Tappable("オイル入れ", chalice, null, false);
        var oilin = pour.gameObject.AddComponent<OilIn>();
        var oil = Go("オイル", pour.gameObject);
        oil.transform.position = new Vector3(UpCentre.x, 14f, 0);
        Set(oilin, "oil", oil);
        pour.ondown.Add(new EventDelegate(oilin.OnBag));
        pour.onup.Add(new EventDelegate(oilin.ReleaseBag));
    }
}
