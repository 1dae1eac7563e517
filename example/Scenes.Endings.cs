// The endings stage 25 loads: ED (Ending → UIEnding) and ED_BAD (BadEnding → UIBadEnding). Their
// scripts look the ending UI up under the UI scene's "UI Root", so it is added there (UI_ED,
// UI_ED_BAD) when the UI scene loads beside the ending.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    static void Build_ED() => Go("Ending").AddComponent<Ending>();

    static void Build_ED_BAD() => Go("BadEnding").AddComponent<BadEnding>();

    /// <summary>Ending lines: labels shown one at a time by their alpha tweens (hidden at first).</summary>
    static List<TweenAlpha> EndingsLines(string prefix, GameObject parent, int count) =>
        Enumerable.Range(1, count).Select(i =>
        {
            var line = Go(prefix + "Line" + i, parent);
            line.layer = UILayer;
            var label = line.AddComponent<UILabel>();
            label.text = prefix + " line " + i;
            label.alpha = 0;
            var tween = Tween<TweenAlpha>(line, 0.5f);
            tween.from = 0;
            tween.to = 1;
            return tween;
        }).ToList();

    /// <summary>
    /// UIEnding: the lines (under EDSerif) advanced by a tap on EDFrame, then the questions
    /// (Page01Yes / Page01No, then Page02No on either second page), then the result body with
    /// Review, Title, Select and Mail.
    /// </summary>
    static void UI_ED(GameObject uiroot)
    {
        var obj = Go("UIEnding", uiroot);
        var ed = obj.AddComponent<UIEnding>();

        var serif = Go("EDSerif", obj, false);
        Set(ed, "serif", serif);
        Set(ed, "serifs", EndingsLines("ED", serif, 3));
        Set(ed, "frame", Button("EDFrame", obj, ed.OnDisplay).GetComponent<Collider2D>());

        var question = Go("EDQuestion", obj, false);
        var first = Go("EDPage01", question);
        Button("Page01Yes", first, ed.OnPage01Yes, true, -1, 0);
        Button("Page01No", first, ed.OnPage01No, true, 1, 0);
        var pages = new List<GameObject> { first };
        foreach (string name in new[] { "EDPage02No", "EDPage02Yes" })
        {
            var page = Go(name, question, false);
            Button("Page02No", page, ed.OnPage02No, true, 1, -1);
            pages.Add(page);
        }
        Set(ed, "question", question);
        Set(ed, "questions", pages);

        var body = Go("EDBody", obj, false);
        var review = Button("Review", body, ed.OnReview, true, -1.5f, 1);
        var title = Button("Title", body, ed.OnTitle, true, -0.5f, 1);
        var select = Button("Select", body, ed.OnSelect, true, 0.5f, 1);
        Button("Mail", body, ed.OnMail, true, 1.5f, 1);
        Set(ed, "body", body);
        Set(ed, "review", review.gameObject);
        Set(ed, "buttons", new[] { review, title, select }.Select(b => b.GetComponent<Collider2D>()).ToList());
    }

    /// <summary>UIBadEnding: the lines advanced by a tap on BADFrame, then Review, Title and Select.</summary>
    static void UI_ED_BAD(GameObject uiroot)
    {
        var obj = Go("UIBadEnding", uiroot);
        var ed = obj.AddComponent<UIBadEnding>();

        Set(ed, "serifs", EndingsLines("BAD", obj, 3));
        var frame = Button("BADFrame", obj, ed.OnDisplay).GetComponent<Collider2D>();
        frame.enabled = false;
        Set(ed, "frame", frame);

        var body = Go("BADBody", obj, false);
        var buttons = new[]
        {
            Button("Review", body, ed.OnReview, true, -1, 1),
            Button("Title", body, ed.OnTitle, true, 0, 1),
            Button("Select", body, ed.OnSelect, true, 1, 1),
        };
        Set(ed, "body", body);
        Set(ed, "buttons", buttons.Select(b => b.GetComponent<Collider2D>()).ToList());
    }
}
