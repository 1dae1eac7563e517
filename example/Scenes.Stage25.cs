// Stage 25, the last: the statue's orb and the shaking pyramid, the pedestal keypad and its key,
// then either the true route (box, driver, four screws, lid, plug, end door → ED) or the bad one
// (the key in the end door → ED_BAD).
using System.Linq;
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage25()
    {
        var s = NewStage<GameStage25>();
        var stage = s.root.GetComponent<GameStage25>();
        var views = St21Pyramid(s, 6, "単独部屋05");

        // Every room shakes once the orb is taken
        foreach (var (view, quake) in new[]
        {
            ("左部屋01", "左部屋揺れ01"), ("中央部屋01", "中央部屋揺れ01"), ("右部屋01", "右部屋揺れ01"),
            ("単独部屋02", "単独部屋揺れ02"), ("単独部屋03", "単独部屋揺れ03"), ("左部屋04", "左部屋揺れ04"),
            ("中央部屋04", "中央部屋揺れ04"), ("右部屋04", "右部屋揺れ04"), ("単独部屋05", "単独部屋揺れ05"),
        })
            St21Quake(quake, views[view]);

        St22Wings(views["左部屋01"], stage.OnWingLeft, stage.OnWingRight);
        var centre = views["中央部屋01"];
        Tappable("石像St25", centre, stage.OnArm);
        Prop("石像玉", centre);
        Tappable("部屋02扉", centre, stage.OnRoom02Door);
        Tappable("部屋03扉", views["単独部屋02"], stage.OnRoom03Door);
        Tappable("部屋04扉", views["単独部屋03"], stage.OnRoom04Door);
        Tappable("部屋05扉", views["中央部屋04"], stage.OnRoom05Door);

        // 単独部屋05: the box waits behind the rock before the door
        var room = views["単独部屋05"];
        var rock = Tappable("扉前岩St25", room, stage.OnWallFrontStone);
        var box = Tappable("箱", room, stage.OnBox);
        box.transform.position = rock.transform.position + new Vector3(0, 0, 1);
        Tappable("小さな岩St25", room, stage.OnMiniRock);
        Tappable("台座", room, stage.OnPedestal);
        Tappable("地面穴", room, stage.OnHole);
        Tappable("部屋06扉", room, stage.OnRoom06Door);

        // 単独部屋06: the end door and the ending films
        var end = views["単独部屋06"];
        DoorAnimator(Tappable("クリアドア", end, stage.OnEndDoor).gameObject);
        Prop("バッド", end, false);
        Prop("出口メッセージ", end, false);
        Prop("トゥルー", end, false);

        // Close-ups
        var arm = s.CloseUp("石像手St25");
        Prop("石像玉St25", arm);
        Tappable("腕St25", arm, stage.OnUpArm);
        s.CloseUp("アイテムオーブSt21");

        // the pedestal: its lid opens the keypad; once solved it slides off the key under it
        var pedestal = s.CloseUp("台座St25");
        var key = Tappable("鍵St25", pedestal, stage.OnItemKey);
        var lid = Tappable("台座蓋St25", pedestal, stage.OnUpPedstal);
        lid.transform.position = key.transform.position - new Vector3(0, 0, 1);
        Slide(lid, 1f, 2, 0);
        s.CloseUp("アイテム鍵St25");

        var tenkeyup = s.CloseUp("テンキーSt25");
        var manager = Go("テンキーマネSt25", tenkeyup);
        var keypad = manager.AddComponent<TenkeySt25>();
        Set(keypad, "btns", Enumerable.Range(0, 10).Select(i =>
        {
            var button = Tappable(i.ToString(), manager, null, true, tenkeyup.transform);
            GameObject obj = button.gameObject;
            button.onclick.Add(new EventDelegate(() => keypad.OnKey(obj)));
            return obj;
        }).ToList());

        Tappable("宝箱St25", s.CloseUp("箱St25"), stage.OnUpBox);
        var open = s.CloseUp("箱開けSt25");
        Tappable("宝箱蓋St25", open, stage.OnUpBoxOpen);
        var driver = Tappable("アイテムドライバーSt25", open, stage.OnItemDriver);
        Slide(driver, 0.5f, 0, 0.3f);
        s.CloseUp("アイテムドライバーSt25");

        // the hole: four screws hold the lid over the plug
        var hole = s.CloseUp("地面穴St25");
        EventDelegate.Callback[] screws = { stage.OnScrew00, stage.OnScrew01, stage.OnScrew02, stage.OnScrew03 };
        for (int i = 0; i < 4; i++)
            Tappable("ネジ0" + i, hole, screws[i]);
        var plug = Tappable("コンセントオフ", hole, stage.OnPlug);
        var holelid = Tappable("蓋St25", hole, stage.OnHoleLid);
        holelid.transform.position = plug.transform.position - new Vector3(0, 0, 1);
        Prop("コンセントオン", hole, false);
    }
}
