// Stage02 (and the pyramid rooms stages 02–05 share): the rooms of the stages before are walked
// back into with the back arrow and left again by the arrows drawn in the rooms.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    /// <summary>
    /// The pyramid's rooms, each with its views in left-to-right order and their map slots (the
    /// slots BaseGameManager.IMoveFade and the stages give to MapChange): stage N's scene holds the
    /// first N rooms (stage 1's room as "単独部屋01"). doors[i] is the handler of the arrow drawn in
    /// room i that leads on to room i+1 ("部屋02へ" → OnRoom02Door …). Only startview is shown.
    /// Returns the views by name.
    /// </summary>
    static Dictionary<string, GameObject> St02Rooms(Stage s, string startview, params EventDelegate.Callback[] doors)
    {
        var layout = new (string room, string[] views)[]
        {
            ("単独部屋01", new[] { "単独部屋01" }),
            ("単独部屋02", new[] { "単独部屋02" }),
            ("部屋", new[] { "左部屋", "中央部屋", "右部屋" }),
            ("部屋02", new[] { "左部屋02", "中央部屋02", "右部屋02" }),
            ("部屋03", new[] { "単独部屋03", "右部屋03" }),
        };
        string[] exits = { "単独部屋01", "単独部屋02", "中央部屋", "中央部屋02" };
        var views = new Dictionary<string, GameObject>();
        int slot = 0;
        for (int r = 0; r <= doors.Length; r++)
        {
            var room = s.Room(layout[r].room, layout[r].views.Contains(startview));
            foreach (string view in layout[r].views)
                views[view] = s.View(room, view, slot++, view == startview);
        }
        for (int d = 0; d < doors.Length; d++)
            Tappable("部屋0" + (d + 2) + "へ", views[exits[d]], doors[d]);
        return views;
    }

    static void Build_Stage02()
    {
        var s = NewStage<GameStage02>();
        var stage = s.root.GetComponent<GameStage02>();
        var views = St02Rooms(s, "単独部屋02", stage.OnRoom02Door);

        var room01 = views["単独部屋01"];
        Tappable("床絵", room01, stage.OnFloorPiture);
        Tappable("アイテム土器02", room01, stage.OnItemStatue02);

        var room02 = views["単独部屋02"];
        Tappable("アイテム土器01", room02, stage.OnItemStatue01);
        Tappable("アイテム土器03", room02, stage.OnItemStatue03);
        var pillar = Tappable("柱St02", room02, stage.OnPillar);
        pillar.gameObject.AddComponent<Animation>().SetClip("PillarAnima", 3f);
        DoorAnimator(Tappable("クリアドア", room02, stage.OnClearDoor).gameObject);
        Prop("柱正解後", room02, false);
        Prop("クリアドアマスク", room02, false);
        Prop("砂埃", room02, false);
        Prop("クリアランプ", room02, false);

        // The ornaments' close-ups: a tap on the ornament turns it over (its bottom close-up).
        EventDelegate.Callback[] turns = { stage.OnUpItemStatue01, stage.OnUpItemStatue02, stage.OnUpItemStatue03 };
        for (int i = 1; i <= 3; i++)
        {
            Tappable("土器0" + i, s.CloseUp("土器0" + i + "St02"), turns[i - 1]);
            s.CloseUp("土器0" + i + "下St02");
        }

        var pillarup = s.CloseUp("柱St02");
        var put = Go("柱マネージャ", pillarup).AddComponent<PillarPut>();
        Set(put, "pieces", Enumerable.Range(1, 3).Select(i => Go("置いた土器0" + i, put.gameObject, false)).ToList());
        Tappable("台座", put.gameObject, put.OnPut, true, pillarup.transform);

        s.CloseUp("床絵St01");
    }
}
