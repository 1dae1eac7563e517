// Stage08: room 02. The knife cuts the box's rope, the box gives the rope and the rod, rope + rod
// make the axe, the axe breaks the cracked wall (OnDoor), and the hole is the way out. The statue's
// head turns when dragged round three times (Drug) and falls.
using System.Collections.Generic;
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    /// <summary>
    /// Stages 8 and 9: room 01 as stage 7 left it (the jar, now toggled by OnPod, and the cat by the
    /// side door) and the doors on to room 02.
    /// </summary>
    static void St07Room01(Dictionary<string, GameObject> v, EventDelegate.Callback room02door, EventDelegate.Callback pod,
        EventDelegate.Callback room02rightdoor, EventDelegate.Callback room03door)
    {
        Tappable("部屋01への扉", v["単独部屋01"], room02door);
        Slide(Tappable("水瓶右St07", v["中央部屋01"], pod), 2f, 0.5f, 0);
        Slide(Prop("猫St07", v["中央部屋01"]), 1f, 0, -1);
        Tappable("右部屋01への扉", v["中央部屋01"], room02rightdoor);
        Tappable("部屋01への扉", v["右部屋01"], room02door);
        Tappable("部屋02への扉", v["右部屋01"], room03door);
    }

    static void Build_Stage08()
    {
        var s = NewStage<GameStage08>();
        var stage = s.root.GetComponent<GameStage08>();
        var v = St07Rooms(s, 4, "中央部屋02");
        St07Room01(v, stage.OnRoom02Door, stage.OnPod, stage.OnRoom02RightDoor, stage.OnRoom03Door);

        // 左部屋02: the statue (its head falls), the roped box, the knife's glint
        var left = v["左部屋02"];
        var statue = Tappable("石像St08", left, stage.OnStatueSt08);
        Slide(statue, 0.6f, 0, -1);
        Tween<TweenRotation>(statue.gameObject, 0.6f).to = new Vector3(0, 0, 90);
        Prop("石像落ちSt08", left, false);
        Tappable("箱ロープSt08", left, stage.OnBox);
        Tappable("箱St08", left, stage.OnBox, false);
        Tappable("キラキラSt08", left, stage.OnKnife);

        // 中央部屋02: the cracked wall, broken with the axe, then the way out
        Tappable("壁ヒビSt08", v["中央部屋02"], stage.OnDoor);
        Tappable("壁壊れSt08", v["中央部屋02"], stage.OnDoor, false);

        // The statue's head: dragged round its four marks. Drug maps (touch + its own position) onto
        // the head art's marks around (0, 30), so the object stands there and its collider is moved
        // over the close-up's middle, where the head is seen.
        var head = s.CloseUp("石像St08");
        Tappable("マーク", head, stage.OnMark);
        var drug = Go("頭", head);
        drug.transform.position = new Vector3(-100, 30, 0);
        var box = drug.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1.5f, 1.5f);
        box.offset = new Vector2(UpCentre.x + 100, UpCentre.y - 30);
        var eyes = drug.AddComponent<Drug>();
        eyes.Test_01 = Go("Test_01", drug);
        eyes.Test_02 = Go("Test_02", drug);
        eyes.rotaobj = drug;
        foreach (var (eye, x) in new[] { (eyes.Test_01, -0.6f), (eyes.Test_02, 0.65f) })
        {
            eye.transform.localPosition = new Vector3(x, 0.2f, 0);
            Tween<TweenPosition>(eye, 0.5f).to = eye.transform.localPosition;
        }

        s.CloseUp("アイテムナイフSt08");

        var closed = s.CloseUp("箱閉St08");
        Tappable("箱", closed, stage.OnUpBox);
        Tappable("箱ロープSt08", closed, stage.OnUpBox);
        Tappable("アイテムロープ後St08", closed, stage.OnRope, false);

        var open = s.CloseUp("箱開St08");
        Tappable("箱", open, stage.OnUpBoxOpen);
        Tappable("アイテムロープSt08", open, stage.OnRope, false);
        Slide(Tappable("アイテム刃St08", open, stage.OnRod), 0.5f, 0, 0.3f);

        Tappable("ロープ", s.CloseUp("アイテムロープSt08"), stage.OnUpItemRope);
        Tappable("棒と刃", s.CloseUp("アイテム刃St08"), stage.OnUpItemRod);
        s.CloseUp("アイテム斧St08");
    }
}
