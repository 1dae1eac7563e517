// The screens around the stages: the opening, the home screen, the stage select screens (the
// pyramid in "Select", the grid in "StageSelect"), ending 2.0 and the result screen. The stage
// clear screen and the menu are in the UI scene (Scenes.cs). Art is blank.
using System.Collections.Generic;
using System.Linq;
using UI;
using UI.PyramidSelect;
using UI.StageSelect;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    // ------------------------------------------------------------------ Opening

    /// <summary>The opening: its script loads the UI scene, where the pages are (UI_Opening).</summary>
    static void Build_Opening()
    {
        Go("Opening").AddComponent<Opening>();
    }

    /// <summary>The opening's pages under "UI Root": each fades in, then out on Next.</summary>
    static void UI_Opening(GameObject root)
    {
        var obj = Go("UIOpening", root);
        var op = obj.AddComponent<UIOpening>();
        var body = Go("OpeningBody", obj, false);
        var pages = new List<TweenAlpha>();
        for (int i = 1; i <= 3; i++)
        {
            var page = Go("Page" + i, body);
            Set(page.AddComponent<UI2DSprite>(), "_color", new Color(1, 1, 1, 0));
            var tween = Tween<TweenAlpha>(page, 1f);
            tween.from = 0;
            tween.to = 1;
            pages.Add(tween);
        }
        Set(op, "body", body);
        Set(op, "pages", pages);
        Set(op, "nextbutton", Button("Next", body, op.OnNext, false, 1.5f, -3).gameObject);
        Set(op, "skipbutton", Button("Skip", body, op.OnSkip, false, -1.5f, -3).gameObject);
    }

    // ------------------------------------------------------------------ Home

    /// <summary>The home screen: its script lifts the fade; "Select" goes on to the select screen.</summary>
    static void Build_Home()
    {
        var home = Go("Home").AddComponent<Home>();
        Button("Select", home.gameObject, home.OnSelect);
    }

    // ------------------------------------------------------------------ Select (pyramid)

    /// <summary>
    /// The select screen: the pyramid of 25 stage buttons named "StageNN" (a tap loads the scene of
    /// that name), the chronology pages with their arrows and collections, and Home.
    /// </summary>
    static void Build_Select()
    {
        var obj = Go("PyramidSelect");
        obj.layer = UILayer;
        var select = obj.AddComponent<UIPyramidSelect>();

        var pyramid = Go("Pyramid", obj);
        var stages = new List<UIPyramidScene>();
        for (int i = 0, row = 0, col = 0; i < 25; i++)
        {
            var button = Button("Stage" + (i + 1).ToString("d2"), pyramid, null, true, (col - row) * 0.6f, 3 - row * 0.7f);
            GameObject go = button.gameObject;
            EventDelegate.Add(button.onClick, () => select.OnLevelButton(go));
            var stage = go.AddComponent<UIPyramidScene>();
            Set(stage, "gray", Go("Gray", go));
            Set(stage, "clear", Go("Clear", go, false));
            stages.Add(stage);
            if (++col > row) { row++; col = 0; }
        }
        Set(select, "stages", stages);

        var chronology = Go("Chronology", obj);
        var pages = Enumerable.Range(1, 2).Select(i => Go("Page" + i, chronology, i == 1)).ToList();
        Set(select, "pages", pages);
        Set(select, "arrows", new List<GameObject>
        {
            Button("Back", chronology, select.OnBack, true, -2.4f, -2).gameObject,
            Button("Next", chronology, select.OnNext, true, 2.4f, -2).gameObject,
        });
        Set(select, "collections", Enumerable.Range(1, 4).Select(i => Go("コレクション0" + i, pages[(i - 1) / 2], false)).ToList());

        Button("Home", obj, select.OnHome, true, -2.4f, 4.6f);
    }

    // ------------------------------------------------------------------ StageSelect (grid)

    /// <summary>
    /// The grid select screen: the template button "Stage01", copied by the script for every
    /// other stage scene, in a grid; and Home.
    /// </summary>
    static void Build_StageSelect()
    {
        var obj = Go("StageSelect");
        obj.layer = UILayer;
        var select = obj.AddComponent<UIStageSelect>();
        var grid = Go("Grid", obj);
        var layout = grid.AddComponent<UIGrid>();
        layout.maxPerLine = 5;
        layout.cellWidth = 1f;
        layout.cellHeight = 1f;

        var button = Button("Stage01", grid);
        var level = button.gameObject.AddComponent<UISceneLevel>();
        EventDelegate.Add(button.onClick, level.OnScene);
        Set(level, "frame", Go("Frame", button.gameObject).AddComponent<UI2DSprite>());
        Set(level, "number_labels", new List<UILabel>
        {
            Go("NumberLabel", button.gameObject).AddComponent<UILabel>(),
            Go("LockLabel", button.gameObject).AddComponent<UILabel>(),
        });
        Set(level, "grayfilter", Go("GrayFilter", button.gameObject));
        Set(level, "options", new List<GameObject> { Go("Clear", button.gameObject), Go("Star", button.gameObject) });

        Set(select, "parent", grid);
        Set(select, "stage01", level);
        Set(select, "spriteloader", obj.AddComponent<SpriteAssetChange>());
        Button("Home", obj, select.OnHome, true, -2.4f, 4.6f);
    }

    // ------------------------------------------------------------------ Ending20

    /// <summary>Ending 2.0: its script loads the UI scene, where the line is (UI_Ending20).</summary>
    static void Build_Ending20()
    {
        Go("Ending20").AddComponent<Ending20>();
    }

    /// <summary>Ending 2.0's line and, 3 s later, the screen that takes any tap ("Display").</summary>
    static void UI_Ending20(GameObject root)
    {
        var obj = Go("UIEnding20", root);
        var ed = obj.AddComponent<UIEnding20>();
        var serif = Go("Serif", obj, false);
        Set(serif.AddComponent<UILabel>(), "_color", new Color(1, 1, 1, 0));
        var tween = Tween<TweenAlpha>(serif, 1f);
        tween.from = 0;
        tween.to = 1;
        var body = Go("Ending20Body", obj, false);
        var display = Button("Display", body, ed.OnDisplay);
        Set(ed, "body", body);
        Set(ed, "serif", serif);
        Set(ed, "serifs", tween);
        Set(ed, "buttons", new List<Collider2D> { display.GetComponent<Collider2D>() });
    }

    // ------------------------------------------------------------------ Result

    /// <summary>The result screen: Review / NotReview, Home, Select.</summary>
    static void Build_Result()
    {
        var obj = Go("Result");
        var result = obj.AddComponent<Result>();
        var review = Go("ReviewButtons", obj);
        Button("Review", review, result.OnReview, true, -1.5f, 0);
        Button("NotReview", review, result.OnNotReview, true, 1.5f, 0);
        Set(result, "review_buttons", review);
        Button("Home", obj, result.OnHome, true, -1.5f, -2);
        Button("Select", obj, result.OnSelect, true, 1.5f, -2);
    }
}
