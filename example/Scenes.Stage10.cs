// Stage10: the whole pyramid, starting in the clear room 単独部屋04. The gem, under a pot, goes into
// the statue's eye (左部屋01); its light reaches the floor picture (中央部屋01) when the jar has been
// moved by OnPod; the lit picture is dug, its lid opened (IsCleared), and the clear door in 単独部屋04 opens.
// The sand heap hides collection item 02.
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage10()
    {
        var s = NewStage<GameStage10>();
        var stage = s.root.GetComponent<GameStage10>();
        var v = St07Rooms(s, 6, "単独部屋04");

        // 単独部屋04: four pots, the gem under pot 02 (behind it until it slides up), the sand heap
        // with the collection item, the clear door
        var clearroom = v["単独部屋04"];
        var pots = new EventDelegate.Callback[] { stage.OnHide01, stage.OnHide02, stage.OnHide03, stage.OnHide04 };
        for (int i = 0; i < 4; i++)
            Slide(Tappable("ツボ0" + i, clearroom, pots[i]), 0.5f, 0, 1.2f);
        var gem = Tappable("アイテムジェム", clearroom, stage.OnJem);
        gem.transform.position = clearroom.transform.Find("ツボ02").position + new Vector3(0, 0, 1);
        Tappable("砂山", clearroom, stage.OnSnad);
        Tappable("コレクション02", clearroom, stage.OnCollection, false);
        Tappable("クリアドア", clearroom, stage.OnClearDoor);

        // The way through the pyramid
        Tappable("部屋04への扉", v["中央部屋03"], stage.OnRoom05Door);
        Tappable("部屋03への扉", v["中央部屋02"], stage.OnRoom04Door);
        Tappable("部屋01への扉", v["右部屋01"], stage.OnRoom02Door);
        Tappable("部屋02への扉", v["右部屋01"], stage.OnRoom03Door);
        Tappable("部屋01への扉", v["単独部屋01"], stage.OnRoom02Door);

        // 左部屋01: the statue (its eye takes the gem), the water, the light leaving it
        var left = v["左部屋01"];
        Tappable("石像St10", left, stage.OnStatueSt10);
        Prop("石像目St10", left, false);
        Prop("光左St10", left, false);
        Prop("水", left).gameObject.AddComponent<Animator>().SetClip("move", 1f);

        // 中央部屋01: the jar that reflects the light onto the floor picture, the cat, the side door
        var centre = v["中央部屋01"];
        Slide(Tappable("水瓶右St07", centre, stage.OnPod), 1f, 0.5f, 0);
        Slide(Prop("猫St07", centre), 1f, 0, -1);
        Prop("光右St10", centre, false);
        Prop("光反射なしSt10", centre, false);
        Tappable("床絵St10", centre, stage.OnFloorPicSt10);
        Tappable("右部屋01への扉", centre, stage.OnRoom02RightDoor);

        var statue = s.CloseUp("石像St10");
        Tappable("石像", statue, stage.OnUpStatueSt10);
        Prop("ジェムはめSt10", statue, false);
        Prop("像水", statue).gameObject.AddComponent<Animator>().SetClip("move", 1f);

        s.CloseUp("アイテムジェムSt10");

        // The floor picture: lit, then dug; the lid shows in the dug part
        var pic = s.CloseUp("床絵St10");
        Tappable("床絵", pic, stage.OnUpFloorPicSt10);
        Prop("床絵光St10", pic, false);
        var dug = Prop("床絵掘りSt10", pic, false);
        Slide(Tappable("床絵扉St10", dug.gameObject, stage.OnPicLid, true, pic.transform), 1f, 0.5f, 0);
    }
}
