// Stage 12: the number pad box, the ankh turned into the key, the clear door.
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage12()
    {
        var s = NewStage<GameStage12>();
        var stage = s.root.GetComponent<GameStage12>();
        var views = St1115Pyramid(s, 2, Const.centerroom02);
        var view = views[Const.centerroom02];

        // Each stage builds only the rooms it can reach: a last of 2 gives room 01 (単独部屋01) and
        // room 02's left, centre and right views. Only 中央部屋02 and its room start active.
        Tappable("部屋02ドア", views["単独部屋01"], stage.OnRoom02Door);
        Tappable("アイテムメモSt12", views[Const.rightroom02], stage.OnItemMemoSt12);
        Tappable("箱St12", view, stage.OnBox);
        Tappable("床絵", view, stage.OnFloorPic);
        Tappable("壁絵", view, stage.OnWallPicSt12);
        Prop("クリアランプ", view, false);
        DoorAnimator(Tappable("クリアドア", view, stage.OnClearDoor).gameObject);

        Tappable("錠St12", s.CloseUp("箱閉St12"), stage.OnUpBox);

        // Swing keys "0".."9": a pressed key is hidden until a wrong entry shows them all again.
        var pad = s.CloseUp("テンキーSt12");
        var tenkey = Go("テンキーマネSt12", pad).AddComponent<TenkeySt12>();
        var keys = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < 10; i++)
        {
            // The key gets no callback of its own. Its click is wired just below so that OnKey
            // learns which key was pressed.
            var key = Tappable(i.ToString(), tenkey.gameObject, null, true, pad.transform);
            GameObject keyobj = key.gameObject;
            // The lambda captures this pass's keyobj, so pressing key "3" hands the "3" object to
            // OnKey.
            key.onclick.Add(new EventDelegate(() => tenkey.OnKey(keyobj)));
            keys.Add(keyobj);
        }
        // btns gets the ten keys in build order, so btns[i] is the key named i.
        Set(tenkey, "btns", keys);

        var open = s.CloseUp("箱開St12");
        Tappable("箱の蓋", open, stage.OnOpenBox);
        var ank = Tappable("アイテムアンクSt12", open, stage.OnAnk);
        Slide(ank, 0.5f, 0, -0.3f);

        s.CloseUp("アイテムメモSt12");
        // The top of the ankh is tappable and carries an Animator with two clips: move at 1 and
        // wait at 0.
        var anktop = Tappable("アンク上部", s.CloseUp("アイテムアンクSt12"), stage.OnUpAnk);
        var turn = anktop.gameObject.AddComponent<Animator>();
        turn.SetClip("move", 1f);
        turn.SetClip("wait", 0f);
        s.CloseUp("アイテム鍵St12");
        s.CloseUp("壁絵St12");
        s.CloseUp("床絵St12");
    }
}
