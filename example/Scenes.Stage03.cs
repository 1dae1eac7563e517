// Stage03: the three-view room "部屋"; the statue in the right view lights the pillar's torch,
// which burns the vines over the door in the middle view.
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage03()
    {
        var s = NewStage<GameStage03>();
        var stage = s.root.GetComponent<GameStage03>();
        var views = St02Rooms(s, "中央部屋", stage.OnRoom02Door, stage.OnRoom03Door);

        Tappable("床絵", views["単独部屋01"], stage.OnFloorPiture);
        Tappable("壁絵", views["左部屋"], stage.OnPicture);

        var middle = views["中央部屋"];
        Tween<TweenAlpha>(Tappable("ツタSt03", middle, stage.OnVine).gameObject, 2f).to = 0;
        Prop("松明使用後", middle).gameObject.AddComponent<Animator>().SetClip("FireLineAnima", 2f);
        DoorAnimator(Tappable("クリアドア", middle, stage.OnClearDoor).gameObject);
        Prop("クリアランプ", middle, false);
        Prop("クリアドアマスク", middle, false);

        var right = views["右部屋"];
        St03Statue<StatueHigher>("石像St03", right);
        Prop("柱炎St03", right, false);
        Tappable("蒔St03", right, stage.OnFireWood);

        s.CloseUp("アイテム松明St03");
        s.CloseUp("壁絵St03");
        s.CloseUp("床絵St01");
    }

    /// <summary>
    /// The statue whose four parts "0".."3" rise when tapped (StatueHigher, also St05's): each part a
    /// tappable with a TweenPosition from its place to 0.3 higher, bound to OnStatue(part).
    /// </summary>
    static T St03Statue<T>(string name, GameObject view) where T : StatueHigher
    {
        var statue = Prop(name, view).gameObject.AddComponent<T>();
        var tweens = new System.Collections.Generic.List<TweenPosition>();
        for (int i = 0; i < 4; i++)
        {
            var part = Tappable(i.ToString(), statue.gameObject, null, true, view.transform);
            tweens.Add(Slide(part, 0.5f, 0, 0.3f));
            GameObject partobj = part.gameObject;
            part.onclick.Add(new EventDelegate(() => statue.OnStatue(partobj)));
        }
        Set(statue, "statues", tweens);
        return statue;
    }
}
