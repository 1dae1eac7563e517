// Stage05: room "部屋03"; the skull-and-snake statue back in stage 3's right view fills the jar,
// whose water puts out the fire before the door. The ladder slides under the painting; the
// pillar fire in stage 4's right view hides the collection item.
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage05()
    {
        var s = NewStage<GameStage05>();
        var stage = s.root.GetComponent<GameStage05>();
        var views = St02Rooms(s, "単独部屋03", stage.OnRoom02Door, stage.OnRoom03Door, stage.OnRoom04Door, stage.OnRoom05Door);

        Tappable("床絵", views["単独部屋01"], stage.OnFloorPiture);
        Tappable("壁絵", views["左部屋"], stage.OnPicture);

        var right = views["右部屋"];
        St03Statue<StatueHigherSt05>("石像St05", right);
        Tappable("瓶St05", right, stage.OnWaterVessel);
        Tappable("水瓶St05", right, stage.OnWaterVessel, false);

        Tappable("砂山St05", views["左部屋02"], stage.OnSand);
        var pillarfire = Tappable("柱炎St04", views["右部屋02"], stage.OnPillarFire);
        pillarfire.gameObject.AddComponent<ParticleSystem>();
        Tappable("コレクションアイテム01", views["右部屋02"], stage.OnCollection, false);

        var door = views["単独部屋03"];
        var doorfire = Tappable("柱炎St05", door, stage.OnDoorFrontFire);
        doorfire.gameObject.AddComponent<ParticleSystem>();
        DoorAnimator(Tappable("クリアドア", door, stage.OnClearDoor).gameObject);
        Prop("クリアランプ", door, false);
        Prop("クリアドアマスク", door, false);

        // The painting high on the wall, reached once the ladder stands under it; the ladder is
        // dragged sideways between the two stops of "ターゲット" (right stop first, then left), a
        // quarter of the view's width from its middle, where a touch lands exactly.
        var art = views["右部屋03"];
        Tappable("絵画St05裏", art, stage.OnHighArt);
        Tappable("絵画St05表", art, stage.OnHighArt, false);
        var ladder = Go("はしごSt05", art);
        ladder.transform.position = new Vector3(0, -2.5f, 0);
        ladder.AddComponent<BoxCollider2D>().size = new Vector2(3.6f, 1);
        var drag = ladder.AddComponent<EscapeSystem.BgObjEvent>();
        drag.ondown.Add(new EventDelegate(stage.OnLadder));
        drag.onmove.Add(new EventDelegate(stage.DrugLadder));
        drag.onup.Add(new EventDelegate(stage.ReleaseLadder));
        var target = Prop("ターゲット", art).gameObject;
        Go("右止め", target).transform.position = new Vector3(1.40625f, -2.5f, 0);
        Go("左止め", target).transform.position = new Vector3(-1.40625f, -2.5f, 0);

        var artup = s.CloseUp("絵画St05");
        Tappable("絵画00", artup, stage.OnUpHighArt);
        for (int i = 1; i <= 3; i++)
            Prop("絵画0" + i, artup, false).transform.position = artup.transform.position;

        s.CloseUp("アイテム水瓶St05");
        s.CloseUp("床絵St01");
        s.CloseUp("壁絵St03");
        s.CloseUp("砂山St05");
    }
}
