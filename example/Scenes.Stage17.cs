// Stage 17 (the pyramid's room 02, with room 01 behind it).
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage17()
    {
        var s = NewStage<GameStage17>();
        var stage = s.root.GetComponent<GameStage17>();
        var views = St16World(s, "中央部屋02", "部屋01", "部屋02");

        // Room 01 (stage 16's, its door open)
        Tappable("棺", views["左部屋01"], stage.OnCoffin);
        Tappable("部屋02ドア", views["中央部屋01"], stage.OnRoom02Door);
        Tappable("壁", views["右部屋01"], stage.OnWall);
        Tappable("ナイフ", views["右部屋01"], stage.OnKnife);

        // 中央部屋02: the iron gate with its two slide locks, and the clear door
        var centre = views["中央部屋02"];
        Tappable("柵閉St17", centre, stage.OnGate);
        Prop("柵後St17", centre, false);
        Prop("柵開St17", centre, false);
        var top = St17Lock<FenceLockTop>("上ロック", centre, -0.3f);
        top.ondown.Add(new EventDelegate(top.GetComponent<FenceLockTop>().OnObj));
        top.onmove.Add(new EventDelegate(top.GetComponent<FenceLockTop>().DragObj));
        top.onup.Add(new EventDelegate(top.GetComponent<FenceLockTop>().ReleaseObj));
        var bottom = St17Lock<FenceLockBottom>("下ロック", centre, 0.3f);
        bottom.ondown.Add(new EventDelegate(bottom.GetComponent<FenceLockBottom>().OnObj));
        bottom.onmove.Add(new EventDelegate(bottom.GetComponent<FenceLockBottom>().DragObj));
        bottom.onup.Add(new EventDelegate(bottom.GetComponent<FenceLockBottom>().ReleaseObj));
        DoorAnimator(Tappable("クリアドア", centre, stage.OnClearDoor).gameObject);
        Prop("クリアドアマスク", centre, false);

        // 右部屋02: the camel statue under its cloth
        var right = views["右部屋02"];
        Tappable("ラクダ像", right, stage.OnCamel);
        Prop("ラクダ布", right);

        // Close-ups
        s.CloseUp("ラクダ像St17");
        s.CloseUp("ナイフSt17");
        s.CloseUp("棺St19");
        s.CloseUp("壁St17");

        var keypad = s.CloseUp("テンキーSt17");
        Prop("テンキーOK", keypad, false);
        Prop("テンキーNG", keypad, false);
        var tenkey = Go("テンキーマネージャ", keypad).AddComponent<TenkeySt17>();
        St16Dials(tenkey, keypad, tenkey.OnBtn00, tenkey.OnBtn01, tenkey.OnBtn02, tenkey.OnBtn03);
    }

    /// <summary>
    /// A slide lock of the gate (FenceLockTop / FenceLockBottom): the tappable slot (pressed,
    /// dragged and let go), the bolt `obj` sliding in it at x = bolt, and `target` with its two
    /// stops, [0] the right end NAME右端 and [1] the left end NAME左端. A drag from one end to the
    /// other pulls the bolt out. Its press, drag and release are bound by the caller.
    /// </summary>
    static BgObjEvent St17Lock<T>(string name, GameObject view, float bolt) where T : MonoBehaviour
    {
        var slot = Tappable(name, view);
        var fencelock = slot.gameObject.AddComponent<T>();
        var obj = Go(name + "棒", slot.gameObject);
        obj.transform.localPosition = new Vector3(bolt, 0, 0);
        var target = Go(name + "範囲", slot.gameObject);
        Go(name + "右端", target).transform.localPosition = new Vector3(0.4f, 0, 0);
        Go(name + "左端", target).transform.localPosition = new Vector3(-0.4f, 0, 0);
        Set(fencelock, "obj", obj);
        Set(fencelock, "target", target);
        return slot;
    }
}
