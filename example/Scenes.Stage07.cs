// Stage07: the pyramid's first floors. The pot (from 単独部屋01, or carried over from stage 6) goes
// on the drain, the statue's keypad (dials 0, 2, 1) opens its mouth and fills the jar, the jar is
// moved left then right, the cat goes up and opens the side doors; the clear door is in 右部屋01.
using System.Collections.Generic;
using System.Linq;
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    /// <summary>
    /// The rooms of stages 07–10 (the pyramid), each view with its map slot, the first `rooms` of
    /// them; only the start view is active. Returns the views by name.
    /// </summary>
    static Dictionary<string, GameObject> St07Rooms(Stage s, int rooms, string startview)
    {
        var pyramid = new (string room, string[] views)[]
        {
            ("単独部屋01", new[] { "単独部屋01" }),
            ("部屋01", new[] { "左部屋01", "中央部屋01" }),
            ("部屋01_", new[] { "右部屋01" }),
            ("部屋02", new[] { "左部屋02", "中央部屋02" }),
            ("部屋03", new[] { "左部屋03", "中央部屋03", "右部屋03" }),
            ("部屋04", new[] { "単独部屋04" }),
        };
        var views = new Dictionary<string, GameObject>();
        int slot = 0;
        foreach (var (room, names) in pyramid.Take(rooms))
        {
            var r = s.Room(room, names.Contains(startview));
            foreach (string name in names)
                views[name] = s.View(r, name, slot++, name == startview);
        }
        return views;
    }

    static void Build_Stage07()
    {
        var s = NewStage<GameStage07>();
        var stage = s.root.GetComponent<GameStage07>();
        var v = St07Rooms(s, 3, "中央部屋01");

        // 単独部屋01 (stage 6's room): the pot, and the way into 部屋01
        Tappable("ポッドアイテム", v["単独部屋01"], stage.OnPod);
        Tappable("メジェド様St06", v["単独部屋01"], stage.OnStatueSt06);
        Tappable("床絵St06", v["単独部屋01"], stage.OnFloorPic);
        Tappable("部屋01への扉", v["単独部屋01"], stage.OnRoom01);

        // 左部屋01: the statue with its mouth and water, the drain, the keypad, the jar
        var left = v["左部屋01"];
        Tappable("石像St07", left, stage.OnStatueSt07);
        Slide(Prop("石像口", left), 1f, 0, -0.3f);
        Prop("水", left, false).gameObject.AddComponent<Animator>().SetClip("move", 1f);
        Tappable("下水", left, stage.OnSewer);
        Prop("瓶置き", left, false);
        Tappable("テンキー", left, stage.OnTenkeySt07);
        Slide(Tappable("水瓶", left, stage.OnWaterPodLeft, false), 2.5f, -0.5f, 0);
        Tappable("床絵St07", left, stage.OnFloorPicSt07);

        // 中央部屋01: the jar seen from here, the cat, the pot switch, the side door
        var centre = v["中央部屋01"];
        Slide(Tappable("水瓶右St07", centre, stage.OnWaterPodRight, false), 2.5f, 0.5f, 0);
        Slide(Prop("猫St07", centre), 1f, 0, 1);
        Tappable("スイッチSt07", centre, stage.OnSwitch);
        Tappable("空瓶スイッチSt07", centre, stage.OnPod, false);
        Tappable("右部屋01への扉", centre, stage.OnRightDoor);

        // 右部屋01: the clear door, and back
        Tappable("クリアドア", v["右部屋01"], stage.OnClearDoor);
        Tappable("部屋01への扉", v["右部屋01"], stage.OnLeftDoor);

        var statue = s.CloseUp("石像St07");
        Slide(Prop("像口", statue), 1f, 0, -0.3f);
        Prop("像水", statue, false).gameObject.AddComponent<Animator>().SetClip("move", 1f);

        // The keypad: three dials, each showing one of three symbols
        var keypad = s.CloseUp("テンキーSt07");
        var input = Prop("テンキーマネSt07", keypad).gameObject.AddComponent<InputSt07>();
        var buttons = new List<SpriteRenderer>();
        var handlers = new EventDelegate.Callback[] { input.OnBtn00, input.OnBtn01, input.OnBtn02 };
        for (int i = 0; i < 3; i++)
        {
            var button = Tappable("ボタン" + i, input.gameObject, handlers[i], true, keypad.transform);
            buttons.Add(button.gameObject.AddComponent<SpriteRenderer>());
            Set(input, "text0" + i, Enumerable.Range(0, 3).Select(n => Go("記号" + n, button.gameObject, n == 0)).ToList());
        }
        Set(input, "btns", buttons);

        s.CloseUp("アイテムポッドSt07");
        s.CloseUp("床絵St07");
        s.CloseUp("メジェド様St07");
        s.CloseUp("床絵St06_7");
    }
}
