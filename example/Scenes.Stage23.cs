// Stage 23: the statues' hints and the three-key door keypad.
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage23()
    {
        var s = NewStage<GameStage23>();
        var stage = s.root.GetComponent<GameStage23>();
        // Three layout rows: 部屋01 takes map slots 0-2, 部屋02 slot 3 and 部屋03 slot 4, and only 部屋03
        // with its view 単独部屋03 starts active.
        var views = St21Pyramid(s, 3, "単独部屋03");

        var room = views["単独部屋03"];
        Tappable("鳥の置物", room, stage.OnBirdStatue);
        Tappable("ツタンカーメン", room, stage.OnStatue);
        DoorAnimator(Tappable("クリアドア", room, stage.OnClearDoor).gameObject);
        Prop("クリアドアマスク", room, false);
        Tappable("部屋03扉", views["単独部屋02"], stage.OnRoom03Door);
        Tappable("部屋02扉", views["中央部屋01"], stage.OnRoom02Door);

        Tappable("鳥の置物台", s.CloseUp("鳥の置物St23"), stage.OnUpBirdStatue);
        s.CloseUp("鳥の置物入力St23");
        s.CloseUp("ツタンカーメンSt23");

        // The keypad: three keys, each named by its number, lit while pressed (TenkeySt23Btn)
        var up = s.CloseUp("テンキーSt23");
        Prop("テンキー正解", up, false);
        Prop("テンキー間違い", up, false);
        var manager = Go("テンキーマネージャ", up);
        var keypad = manager.AddComponent<TenkeySt23>();
        // Both components sit on one manager: TenkeySt23 takes the clicks and TenkeySt23Btn the
        // presses and releases.
        var light = manager.AddComponent<TenkeySt23Btn>();
        string[] keys = { "2", "5", "9" };
        // downs, ups and keys line up by index, so key "2" gets OnTenkey01 and ReleaseTenkey01,
        // "5" the 02 pair and "9" the 03 pair; reordering one array alone rewires the lights.
        EventDelegate.Callback[] downs = { light.OnTenkey01, light.OnTenkey02, light.OnTenkey03 };
        EventDelegate.Callback[] ups = { light.ReleaseTenkey01, light.ReleaseTenkey02, light.ReleaseTenkey03 };
        var lights = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < keys.Length; i++)
        {
            var key = Tappable(keys[i], manager, null, true, up.transform);
            GameObject keyobj = key.gameObject;
            // keyobj is a new variable each pass, so each click passes its own key, while downs[i]
            // and ups[i] are read at once when their EventDelegates are made.
            key.onclick.Add(new EventDelegate(() => keypad.OnKey(keyobj)));
            key.ondown.Add(new EventDelegate(downs[i]));
            key.onup.Add(new EventDelegate(ups[i]));
            lights.Add(Go("光" + keys[i], keyobj, false));
        }
        // lights holds 光2, 光5 and 光9 in key order, the same order as the press and release
        // handlers.
        Set(light, "tenkeypushs", lights);
    }
}
