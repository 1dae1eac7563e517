// Stage 24: the memo soaked in the water jar, the zodiac hints and the two-key door keypad.
using System.Collections.Generic;
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage24()
    {
        var s = NewStage<GameStage24>();
        var stage = s.root.GetComponent<GameStage24>();
        // Four layout rows: 部屋01 takes map slots 0-2, 部屋02 slot 3, 部屋03 slot 4, and 部屋04's left,
        // centre and right views 5, 6 and 7; only 部屋04 and 中央部屋04 start active.
        var views = St21Pyramid(s, 4, "中央部屋04");

        var centre = views["中央部屋04"];
        Tappable("St24アイテムメモ", centre, stage.OnPaper);
        Tappable("乙女", centre, stage.OnWomanStatue);
        // This stage's clear door is named St24クリアドア, unlike the クリアドア of the other stages.
        DoorAnimator(Tappable("St24クリアドア", centre, stage.OnClearDoor).gameObject);
        Prop("クリアドアマスク", centre, false);
        Prop("クリアランプ", centre, false);
        Tappable("水瓶", views["左部屋04"], stage.OnPod);
        Tappable("サソリ", views["左部屋04"], stage.OnScopion);
        Tappable("壁絵", views["右部屋04"], stage.OnWallPic);
        Tappable("獅子", views["右部屋04"], stage.OnLion);
        Tappable("部屋04扉", views["単独部屋03"], stage.OnRoom04Door);
        Tappable("部屋03扉", views["単独部屋02"], stage.OnRoom03Door);
        Tappable("部屋02扉", views["中央部屋01"], stage.OnRoom02Door);

        s.CloseUp("アイテムメモSt24");
        s.CloseUp("アイテム水メモSt24");
        s.CloseUp("壁絵St24");
        Tappable("水St24", s.CloseUp("水瓶St24"), stage.OnUpPod);
        // the keypad's cover on the door close-up: tappable from 0.2 s after the close-up opens
        var input = Tappable("テンキー入力St24", s.CloseUp("ドアアップSt24"), stage.OnUpClearDoor);
        // Reading the BoxCollider2D this way needs Tappable to have given the cover one; with it
        // switched off the cover takes no taps until the stage turns it back on.
        input.GetComponent<BoxCollider2D>().enabled = false;

        // The keypad: four keys "0"-"3", lit while pressed (TenkeySt24Btn)
        var up = s.CloseUp("テンキーSt24");
        Prop("テンキーOK", up, false);
        Prop("テンキーNG", up, false);
        var manager = Go("テンキーマネージャ", up);
        var keypad = manager.AddComponent<TenkeySt24>();
        var light = manager.AddComponent<TenkeySt24Btn>();
        // Four entries each, one per key of the loop below: key "0" uses OnTenkey01 and
        // ReleaseTenkey01, and so on up to key "3" with the 04 pair, so both arrays must stay as
        // long as the loop's bound of 4.
        EventDelegate.Callback[] downs = { light.OnTenkey01, light.OnTenkey02, light.OnTenkey03, light.OnTenkey04 };
        EventDelegate.Callback[] ups = { light.ReleaseTenkey01, light.ReleaseTenkey02, light.ReleaseTenkey03, light.ReleaseTenkey04 };
        var lights = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            var key = Tappable(i.ToString(), manager, null, true, up.transform);
            GameObject keyobj = key.gameObject;
            // keyobj is declared in the loop, so each click closure keeps its own key rather than
            // the shared i.
            key.onclick.Add(new EventDelegate(() => keypad.OnKey(keyobj)));
            key.ondown.Add(new EventDelegate(downs[i]));
            key.onup.Add(new EventDelegate(ups[i]));
            lights.Add(Go("光" + i, keyobj, false));
        }
        // lights holds 光0 to 光3 in key order, matching the handler arrays.
        Set(light, "tenkeypushs", lights);
    }
}
