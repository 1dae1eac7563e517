// Stage 21 (the pyramid's first room) and the room layout stages 21-25 share.
using System.Collections.Generic;
using System.Linq;
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    /// <summary>
    /// The pyramid rooms of stages 21-25, 部屋01 up to 部屋0N, each view with the map slot the
    /// stages and BaseGameManager give it (0-9 in order); only the start view and its room are
    /// active. Returns the views by name.
    /// </summary>
    static Dictionary<string, GameObject> St21Pyramid(Stage s, int rooms, string startview)
    {
        var layout = new[]
        {
            ("部屋01", new[] { "左部屋01", "中央部屋01", "右部屋01" }),
            ("部屋02", new[] { "単独部屋02" }),
            ("部屋03", new[] { "単独部屋03" }),
            ("部屋04", new[] { "左部屋04", "中央部屋04", "右部屋04" }),
            ("部屋05", new[] { "単独部屋05" }),
            ("部屋06", new[] { "単独部屋06" }),
        };
        var views = new Dictionary<string, GameObject>();
        int slot = 0;
        foreach (var (name, names) in layout.Take(rooms))
        {
            var room = s.Room(name, names.Contains(startview));
            foreach (string view in names)
                views[view] = s.View(room, view, slot++, view == startview);
        }
        return views;
    }

    /// <summary>A room-shake object: a position tween the stage starts and stops (never ends).</summary>
    static BgObjEvent St21Quake(string name, GameObject view)
    {
        var quake = Prop(name, view);
        var tween = Tween<TweenPosition>(quake.gameObject, 0.1f);
        tween.style = UITweener.Style.PingPong;
        tween.to = new Vector3(0.05f, 0, 0);
        return quake;
    }

    /// <summary>
    /// Three dials (InputTenkeySt21 / TenkeySt22 and the like): per dial a display with the
    /// digits 0-9 (text0N, 0 shown) and a button ダイヤル0N bound to the dial's handler.
    /// </summary>
    static void St21Dials(MonoBehaviour keypad, GameObject up, params EventDelegate.Callback[] dials)
    {
        for (int d = 0; d < 3; d++)
        {
            var display = Go("表示0" + d, keypad.gameObject);
            Set(keypad, "text0" + d, Enumerable.Range(0, 10).Select(n => Go("数字" + n, display, n == 0)).ToList());
            Tappable("ダイヤル0" + d, keypad.gameObject, dials[d], true, up.transform);
        }
    }

    static void Build_Stage21()
    {
        var s = NewStage<GameStage21>();
        var stage = s.root.GetComponent<GameStage21>();
        var views = St21Pyramid(s, 1, "中央部屋01");
        GameObject left = views["左部屋01"], centre = views["中央部屋01"], right = views["右部屋01"];

        // 中央部屋01: the statue whose orb falls at the start, and the clear door
        var orb = Prop("オーブ手", centre);
        Tween<TweenPosition>(orb.gameObject, 1f).to = new Vector3(0, -1, 0);
        Prop("オーブ落ちた後", centre, false);
        St21Quake("中央部屋揺れ01", centre);
        Tappable("石像St21", centre, stage.OnArm);
        DoorAnimator(Tappable("クリアドア", centre, stage.OnClearDoor).gameObject);
        Prop("クリアドアマスク", centre, false);
        Prop("クリアランプ", centre, false);

        // 右部屋01: the mini pyramid, the wooden box and the two falling rocks (a falling rock is
        // tapped onto the box: RockCollision)
        Tappable("アイテムピラミッド", right, stage.OnMiniPyramid);
        Tappable("木箱St21", right, stage.OnBoxBreak);
        Prop("木箱前", right);
        Prop("木箱後", right, false);
        St21Quake("右部屋揺れ01", right);
        for (int i = 1; i <= 2; i++)
        {
            var rock = Prop("岩0" + i, right);
            var quakerock = rock.gameObject.AddComponent<QuakeRock>();
            var fall = Tappable("落石0" + i, rock.gameObject, stage.RockCollision, true, right.transform);
            var sprite = fall.gameObject.AddComponent<SpriteRenderer>();
            sprite.sprite = new Sprite();
            sprite.enabled = false;
            fall.GetComponent<BoxCollider2D>().enabled = false;
            var tween = Tween<TweenPosition>(fall.gameObject, 1f);
            tween.from = fall.transform.localPosition + new Vector3(0, 0.3f, 0);
            tween.to = fall.transform.localPosition - new Vector3(0, 0.3f, 0);
            Set(quakerock, "rock", fall.gameObject);
        }

        // 左部屋01
        St21Quake("左部屋揺れ01", left);

        // Close-ups
        var arm = s.CloseUp("石像手St21");
        Prop("石像玉St21", arm, false);
        Tappable("腕St21", arm, stage.OnUpArm);

        Tappable("ピラミッドSt21", s.CloseUp("アイテムピラミッドSt21"), stage.OnUpMiniPyramid);
        Tappable("フレームSt21", s.CloseUp("アイテムフレームSt21"), stage.OnUpTriangle);
        Tappable("ピラミッド枠St21", s.CloseUp("アイテムピラミッド枠St21"), stage.OnUpMiniPyramidFrame);

        var plain = s.CloseUp("フレームなしアップSt21");
        var plainkeys = Go("テンキーマネージャ", plain).AddComponent<InputTenkeySt21>();
        St21Dials(plainkeys, plain, plainkeys.OnBtn00, plainkeys.OnBtn01, plainkeys.OnBtn02);
        var framed = s.CloseUp("フレームありアップSt21");
        var framedkeys = Go("テンキーマネ", framed).AddComponent<InputTenkeySt21>();
        St21Dials(framedkeys, framed, framedkeys.OnBtn00, framedkeys.OnBtn01, framedkeys.OnBtn02);

        Tappable("アイテムボール中", s.CloseUp("アイテムピラミッドオープンSt21"), stage.OnBall);
        s.CloseUp("アイテムオーブSt21");
    }
}
