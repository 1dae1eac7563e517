// Stage 14: four beam buttons; yellow then red in time makes the crossing beam, which shows the ball
// that opens the clear door.
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage14()
    {
        var s = NewStage<GameStage14>();
        var stage = s.root.GetComponent<GameStage14>();
        var views = St1115Pyramid(s, 4, Const.soloroom04);
        var view = views[Const.soloroom04];

        Tappable("部屋02ドア", views["単独部屋01"], stage.OnRoom02Door);
        Tappable("部屋03ドア", views[Const.centerroom02], stage.OnRoom03Door);
        Tappable("部屋04ドア", views[Const.centerroom03], stage.OnRoom04Door);
        Tappable("St14球", views[Const.centerroom03], stage.OnBall, false);

        // Each beam: a LineAnimetion whose line travels for the beam's time (the crossing 4 s).
        void Beam(string name, float seconds)
        {
            var beam = Prop(name, view).gameObject.AddComponent<LineAnimetion>();
            var line = Go("光線", beam.gameObject);
            var travel = Tween<TweenPosition>(line, seconds);
            travel.to = new Vector3(0, 2, 0);
            Set(beam, "line", line);
        }
        Beam("赤い光St14", 5f);
        Beam("青い光St14", 5f);
        Beam("緑光St14", 5f);
        Beam("黄色光St14", 8f);
        Beam("交差光St14", 4f);
        Tappable("赤ボタン", view, stage.OnRedButton);
        Tappable("青ボタン", view, stage.OnBlueButton);
        Tappable("緑ボタン", view, stage.OnGreenButton);
        Tappable("黄ボタン", view, stage.OnYellowButton);

        Tappable("床絵", view, stage.OnPicture);
        Prop("クリアランプ", view, false);
        Prop("ドアボール", view, false);
        DoorAnimator(Tappable("クリアドア", view, stage.OnClearDoor).gameObject);

        Tappable("アイテム玉St14", s.CloseUp("床絵St14"), stage.OnBall, false);
        s.CloseUp("アイテム玉St14");
    }
}
