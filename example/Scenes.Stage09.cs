// Stage09: room 03. The box's keypad (6, 1, 3, 7) opens it, the snake inside is turned to 2, 2, 1
// (SnakeMove) and fits the clear door. The sand on the floor picture is swiped off (SwipeSand).
using System.Linq;
using EscapeSystem;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_Stage09()
    {
        var s = NewStage<GameStage09>();
        var stage = s.root.GetComponent<GameStage09>();
        var v = St07Rooms(s, 5, "中央部屋03");

        // The way back through the pyramid (jar and cat as in stage 8)
        St07Room01(v, stage.OnRoom02Door, stage.OnPod, stage.OnRoom02RightDoor, stage.OnRoom03Door);
        Tappable("部屋03への扉", v["中央部屋02"], stage.OnRoom04Door);

        // 中央部屋03: the box and the clear door with its snake lock
        var centre = v["中央部屋03"];
        Tappable("箱St09", centre, stage.OnBox);
        DoorAnimator(Tappable("St09クリアドア", centre, stage.OnClearDoor).gameObject);
        Prop("St09ドア蛇", centre, false);
        Prop("クリアランプ", centre, false);
        Prop("クリアドアマスク", centre, false);

        // 右部屋03: the floor picture, under sand until swiped
        Tappable("床絵前St09", v["右部屋03"], stage.OnFloorPicSt09);
        Tappable("床絵後St09", v["右部屋03"], stage.OnFloorPicSt09, false);

        var pic = s.CloseUp("床絵St09");
        var sand = Go("砂", pic);
        Place(sand, pic.transform);
        sand.AddComponent<SpriteRenderer>();
        sand.AddComponent<SwipeSand>().manager = stage;

        Tappable("箱", s.CloseUp("箱閉St09"), stage.OnUpBox);

        var keypad = s.CloseUp("テンキーSt09");
        var tenkey = Prop("テンキーマネSt09", keypad).gameObject.AddComponent<TenkeySt09>();
        Set(tenkey, "btns", Enumerable.Range(0, 10).Select(i =>
        {
            var key = Tappable(i.ToString(), tenkey.gameObject, null, true, keypad.transform).gameObject;
            key.GetComponent<BgObjEvent>().onclick.Add(new EventDelegate(() => tenkey.OnKey(key)));
            return key;
        }).ToList());

        var open = s.CloseUp("箱開St09");
        Tappable("箱", open, stage.OnUpOpenBox);
        Slide(Tappable("アイテム蛇St09", open, stage.OnSnake), 0.5f, 0, 0.3f);

        // The snake: three parts, each turned through four directions
        var item = s.CloseUp("アイテム蛇St09");
        var snake = Go("蛇", item).AddComponent<SnakeMove>();
        var parts = new (string name, string field, EventDelegate.Callback turn)[]
        {
            ("上", "tops", snake.OnTopBody), ("中", "mids", snake.OnMiddleBody), ("下", "bottoms", snake.OnBottomBody),
        };
        foreach (var (name, field, turn) in parts)
        {
            var part = Tappable(name, snake.gameObject, turn, true, item.transform).gameObject;
            Set(snake, field, Enumerable.Range(0, 4).Select(n => Go("向き" + n, part, n == 0)).ToList());
        }
    }
}
