// Stage 16 (the pyramid's room 01), and the rooms and dial keypads stages 16–20 share.
using System.Collections.Generic;
using System.Linq;
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    /// <summary>
    /// The rooms of stages 16–20 that the stage reaches, each with its views and map slots (the
    /// slots IMoveFade gives them: 中央部屋01 1, 中央部屋02 4, 単独部屋03 6, 単独部屋04 7, 単独部屋05 8,
    /// the side views next to their centre). Only the start view and its room are active.
    /// Returns the views by name.
    /// </summary>
    static Dictionary<string, GameObject> St16World(Stage s, string startview, params string[] rooms)
    {
        var table = new Dictionary<string, string[]>
        {
            { "部屋01", new[] { "左部屋01", "中央部屋01", "右部屋01" } },
            { "部屋02", new[] { "左部屋02", "中央部屋02", "右部屋02" } },
            { "部屋03", new[] { "単独部屋03" } },
            { "部屋04", new[] { "単独部屋04" } },
            { "部屋05", new[] { "単独部屋05" } },
        };
        var slots = new Dictionary<string, int>
        {
            { "左部屋01", 0 }, { "中央部屋01", 1 }, { "右部屋01", 2 }, { "左部屋02", 3 }, { "中央部屋02", 4 },
            { "右部屋02", 5 }, { "単独部屋03", 6 }, { "単独部屋04", 7 }, { "単独部屋05", 8 },
        };
        var views = new Dictionary<string, GameObject>();
        foreach (string roomtag in rooms)
        {
            var room = s.Room(roomtag, table[roomtag].Contains(startview));
            foreach (string viewtag in table[roomtag])
                views[viewtag] = s.View(room, viewtag, slots[viewtag], viewtag == startview);
        }
        return views;
    }

    /// <summary>
    /// A dial keypad (TenkeySt16 / 17 / 19): per dial its ten digit texts (text0N, "0" shown) and
    /// a button ボタン0N whose tap turns it on (the widget's OnBtn0N).
    /// </summary>
    static void St16Dials(MonoBehaviour widget, GameObject closeup, params EventDelegate.Callback[] turns)
    {
        for (int d = 0; d < turns.Length; d++)
        {
            var dial = Go("表示0" + d, widget.gameObject);
            Set(widget, "text0" + d, Enumerable.Range(0, 10).Select(n => Go(n.ToString(), dial, n == 0)).ToList());
            Tappable("ボタン0" + d, widget.gameObject, turns[d], true, closeup.transform);
        }
    }

    static void Build_Stage16()
    {
        var s = NewStage<GameStage16>();
        var stage = s.root.GetComponent<GameStage16>();
        var views = St16World(s, "中央部屋01", "部屋01");

        // 左部屋01: the coffin and the mummy inside it
        var left = views["左部屋01"];
        Tappable("棺", left, stage.OnCoffin);
        Prop("棺蓋", left);
        Tween<TweenRotation>(Prop("ミイラSt16", left).gameObject, 1f).to = new Vector3(0, 0, 90);

        // 中央部屋01: the clear door
        var centre = views["中央部屋01"];
        DoorAnimator(Tappable("クリアドア", centre, stage.OnClearDoor).gameObject);
        Prop("クリアランプ", centre, false);

        // 右部屋01: the wall painting and the knife
        var right = views["右部屋01"];
        Tappable("壁", right, stage.OnWall);
        Tappable("アイテムナイフSt16", right, stage.OnKnife);

        // Close-ups
        s.CloseUp("アイテムナイフSt16");

        var coffin = s.CloseUp("棺St16");
        Prop("棺蓋St16", coffin);
        var bond = Go("棺の紐", coffin).AddComponent<CoffinBond>();
        EventDelegate.Callback[] cuts = { bond.OnBond00, bond.OnBond01, bond.OnBond02, bond.OnBond03 };
        Set(bond, "bonds", cuts.Select((cut, i) => Tappable("紐0" + i, bond.gameObject, cut, true, coffin.transform).gameObject).ToList());

        var wall = s.CloseUp("壁St16");
        Prop("マミーアップSt16", wall, false);

        var keypad = s.CloseUp("テンキーSt16");
        Prop("テンキー正解", keypad, false);
        Prop("テンキー間違い", keypad, false);
        var tenkey = Go("テンキーマネージャ", keypad).AddComponent<TenkeySt16>();
        St16Dials(tenkey, keypad, tenkey.OnBtn00, tenkey.OnBtn01, tenkey.OnBtn02);
    }
}
