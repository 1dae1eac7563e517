// Stage04: the three-view room "部屋02"; the scoop digs the ocarina out of the sand mound, and its
// melody, played in the middle view, opens the door.
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage04()
    {
        var s = NewStage<GameStage04>();
        var stage = s.root.GetComponent<GameStage04>();
        var views = St02Rooms(s, "中央部屋02", stage.OnRoom02Door, stage.OnRoom03Door, stage.OnRoom04Door);

        Tappable("床絵", views["単独部屋01"], stage.OnFloorPiture);
        Tappable("壁絵", views["左部屋"], stage.OnPicture);

        Tappable("砂山St04", views["左部屋02"], stage.OnSand);
        Prop("砂山後St04", views["左部屋02"], false);
        var middle = views["中央部屋02"];
        DoorAnimator(Prop("クリアドア", middle).gameObject);
        Prop("クリアランプ", middle, false);
        Tappable("アイテムスコップSt04", views["右部屋02"], stage.OnScop);

        // The sand mound's close-up: dug with the scoop it shows the ocarina, taken with a tap.
        var sandup = s.CloseUp("砂山St04");
        Tappable("砂山", sandup, stage.OnUpSand);
        var dug = Prop("砂山後", sandup, false).gameObject;
        Tappable("オカリナ", dug, stage.OnUpSandAfter, true, sandup.transform);

        var ocarinaup = s.CloseUp("アイテムオカリナSt04");
        var ocarina = Go("オカリナマネージャ", ocarinaup).AddComponent<OcarinaInput>();
        for (int i = 0; i < 6; i++)
        {
            var hole = Tappable(i.ToString(), ocarina.gameObject, null, true, ocarinaup.transform);
            GameObject holeobj = hole.gameObject;
            hole.onclick.Add(new EventDelegate(() => ocarina.OnKey(holeobj)));
        }

        s.CloseUp("アイテムスコップSt04");
        s.CloseUp("床絵St01");
        s.CloseUp("壁絵St03");
    }
}
