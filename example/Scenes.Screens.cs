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
}
