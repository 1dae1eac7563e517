// Stage 13: the four-dial box, the axe, the log, the torch and the scorpion on the clear door.
using System.Collections.Generic;
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage13()
    {
        var s = NewStage<GameStage13>();
        var stage = s.root.GetComponent<GameStage13>();
        // A last of 3 adds room 03 to rooms 01 and 02. The start view 中央部屋03 is the only active
        // view, and its room the only active room.
        var views = St1115Pyramid(s, 3, Const.centerroom03);
        var view = views[Const.centerroom03];

        Tappable("部屋02ドア", views["単独部屋01"], stage.OnRoom02Door);
        Tappable("部屋03ドア", views[Const.centerroom02], stage.OnRoom03Door);
        Tappable("丸太St13", views["右部屋03"], stage.OnObjLog);
        Tappable("箱St13", view, stage.OnBox);
        Tappable("焚き火", view, stage.OnBonfire);
        DoorAnimator(Tappable("クリアドア", view, stage.OnClearDoor).gameObject);
        var scorpion = Prop("蠍St13", view);
        // The scorpion is given a SpriteRenderer with an empty Sprite. The alpha tween below acts
        // on this object.
        scorpion.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite();
        // Set up as a one-second fade from fully shown (1) to gone (0).
        var fade = Tween<TweenAlpha>(scorpion.gameObject, 1f);
        fade.from = 1;
        fade.to = 0;

        Tappable("錠St13", s.CloseUp("箱閉St13"), stage.OnUpBox);

        // Four dials showing "0".."9", each button turning its dial on by one.
        var pad = s.CloseUp("テンキーSt13");
        var tenkey = Go("テンキーマネSt13", pad).AddComponent<TenkeySt13>();
        // turns[d - 1] is dial d's handler, so dial 1 calls OnBtn01 and dial 4 calls OnBtn04.
        var turns = new EventDelegate.Callback[] { tenkey.OnBtn01, tenkey.OnBtn02, tenkey.OnBtn03, tenkey.OnBtn04 };
        for (int d = 1; d <= 4; d++)
        {
            // Each dial's button is named ダイヤル1 to ダイヤル4, and a tap calls that dial's handler.
            var dial = Tappable("ダイヤル" + d, tenkey.gameObject, turns[d - 1], true, pad.transform);
            var digits = new List<GameObject>();
            for (int i = 0; i < 10; i++)
                digits.Add(Go(i.ToString(), dial.gameObject, i == 0));
            // d runs from 1, so the lists go to fields text01 to text04. St16Dials instead counts
            // from text00.
            Set(tenkey, "text0" + d, digits);
        }

        var open = s.CloseUp("箱開St13");
        Tappable("箱の蓋", open, stage.OnBoxOpen);
        var ax = Tappable("アイテム斧St13", open, stage.OnAx);
        Slide(ax, 0.5f, 0, -0.3f);

        s.CloseUp("アイテム斧St13");
        s.CloseUp("アイテム丸太St13");
        s.CloseUp("アイテム松明St13");
    }
}
