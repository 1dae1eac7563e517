// Stage06: one room (単独部屋01) with the statue's cloth, the dirty mural, the loupe, stage 7's pot
// and the clear door's five-key keypad (0, 1, 2, 0, 3).
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage06()
    {
        var s = NewStage<GameStage06>();
        var stage = s.root.GetComponent<GameStage06>();
        var view = s.View(s.Room("単独部屋01", true), "単独部屋01", 0, true);

        Tappable("メジェド様St06", view, stage.OnStatueSt06);
        Prop("メジェド様裸St06", view);
        Tappable("床絵St06", view, stage.OnFloorPic);
        Tappable("床絵後St06", view, stage.OnFloorPic, false);
        Tappable("アイテム虫眼鏡St06", view, stage.OnHandGlass);
        Tappable("ポッドアイテム", view, stage.OnPod);
        DoorAnimator(Tappable("クリアドア", view, stage.OnClearDoor).gameObject);
        Prop("クリアランプ", view, false);
        Prop("クリアドアマスク", view, false);

        s.CloseUp("アイテム布巾St06");
        s.CloseUp("アイテム虫眼鏡");
        s.CloseUp("石像St06");
        s.CloseUp("アイテムポッドSt07");

        // The mural: the dirt is wiped off with the cloth; the haze becomes tappable after.
        var pic = s.CloseUp("床絵St06");
        var dirt = Tappable("壁絵汚れ", pic, stage.OnUpFloorPic);
        dirt.gameObject.AddComponent<SpriteRenderer>();
        var fade = Tween<TweenAlpha>(dirt.gameObject, 1f);
        fade.from = 1;
        fade.to = 0;
        Tappable("壁絵タップ", pic).IsColl = false;

        var keypad = s.CloseUp("テンキーSt06");
        var tenkey = Prop("テンキーマネージャ", keypad).gameObject.AddComponent<TenkeySt06>();
        for (int i = 0; i < 4; i++)
        {
            var key = Tappable(i.ToString(), tenkey.gameObject, null, true, keypad.transform).gameObject;
            key.GetComponent<BgObjEvent>().onclick.Add(new EventDelegate(() => tenkey.OnKey(key)));
        }
        Prop("テンキー正解", keypad, false);
        Prop("テンキー間違え", keypad, false);
    }
}
