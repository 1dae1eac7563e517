// The host: what the device and the player do. It starts a scene, steps frames until the scene is
// idle, taps objects by name the player's way, and prints what a player would see.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EscapeSystem;
using UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    public static TextWriter Out = Console.Out;

    /// <summary>Frames with nothing new on screen after which a scene counts as idle (4 s).</summary>
    const int QuietFrames = 240;
    const int MaxFrames = 60 * 120;

    static Dictionary<string, string> seen = new Dictionary<string, string>();

    /// <summary>Whether a text line waiting for its send button is sent while settling.</summary>
    public static bool AutoSend = true;

    /// <summary>Resets the engine and loads the scene as the device would start it.</summary>
    public static void Start(string scene)
    {
        EngineHost.Reset();
        Session.AllDelete();
        AudioController.Played.Clear();
        ActTransmission.DataTransmission.Sent.Clear();
        seen.Clear();
        Scenes.Register();
        EngineHost.Seed(1);
        // The device's ad service, kept across scenes (the stand-ins only record what is asked of them).
        var ads = new GameObject("Ads");
        ads.AddComponent<AdManager>();
        ads.AddComponent<AdInterstitial>();
        UnityEngine.Object.DontDestroyOnLoad(ads);
        SceneManager.LoadScene(scene);
        Settle();
    }

    /// <summary>
    /// Steps frames until nothing new has shown for a while and no fade runs. A line in the text
    /// window that waits for the send button is read and sent, as a player does.
    /// </summary>
    public static void Settle()
    {
        int quiet = 0;
        for (int frame = 0; frame < MaxFrames && (quiet < QuietFrames || Locked()); frame++)
        {
            EngineHost.Step();
            quiet = Watch() || CameraFade.IsActive ? 0 : quiet + 1;
            if (AutoSend && quiet > 30 && SendIfWaiting()) quiet = 0;
        }
    }

    /// <summary>
    /// The stage holds input locked (EventLock) for a sequence, before its clear screen and not
    /// for the player's own menu: the player waits.
    /// </summary>
    static bool Locked()
    {
        var m = BaseGameManager.Instance;
        if (m == null || !m.IsInit || m.GetUIManager.GetMenu.IsActive || ((GameObject)Kit.Get(m.GetUIManager.GetStageClear, "body")).activeSelf) return false;
        return m.GetUpScreen.IsUp ? m.GetUpScreen.IsColl : m.GetBgObj.IsColl;
    }

    /// <summary>
    /// Taps the object with that name (or path ending "parent/name"): a room or close-up object by a
    /// touch at its screen point, a UI button by its click. "item:TAG" taps the item box slot holding
    /// that item. Returns false (and says so) when no such object can be tapped now. Without settle,
    /// it returns right after the tap's frames, to see what shows for a moment.
    /// </summary>
    public static bool Tap(string name, bool settle = true)
    {
        GameObject go = Touchable(name);
        if (go == null)
        {
            Out.WriteLine("[tap] " + name + ": nothing to tap");
            return false;
        }
        if (go.layer == Kit.UILayer)
        {
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            EngineHost.Step();
        }
        else
        {
            Vector2 point = ScreenPoint(go);
            EngineHost.QueueTouch(point, TouchPhase.Began);
            EngineHost.Step();
            EngineHost.QueueTouch(point, TouchPhase.Ended);
            EngineHost.Step();
        }
        if (settle) Settle();
        return true;
    }

    /// <summary>The app goes to the background and comes back.</summary>
    public static void Pause()
    {
        EngineHost.Pause(true);
        EngineHost.Step();
        EngineHost.Pause(false);
        Settle();
    }

    /// <summary>
    /// Presses on one object, drags over the others in turn and lets go on the last. An entry "dx,dy"
    /// is the point that far (world units) from the press. The collider under the press gets
    /// OnMouseDown / OnMouseDrag / OnMouseUp, as the engine sends them for the touch-simulated mouse.
    /// </summary>
    public static bool Drag(params string[] names)
    {
        GameObject first = Touchable(names[0]);
        var points = names.Select(n => first == null ? null : Shift(n) is Vector3 d ? ScreenPoint(first, d) : Find(n) is GameObject go ? ScreenPoint(go) : (Vector2?)null).ToList();
        if (points.Any(p => p == null))
        {
            Out.WriteLine("[drag] " + string.Join(" > ", names) + ": nothing to drag");
            return false;
        }
        Collider2D under = Physics2D.OverlapPoint(Camera(first).ScreenToWorldPoint(points[0].Value));
        for (int i = 0; i < points.Count; i++)
        {
            EngineHost.QueueTouch(points[i].Value, i == 0 ? TouchPhase.Began : i == points.Count - 1 ? TouchPhase.Ended : TouchPhase.Moved);
            EngineHost.Step();
            under?.SendMessage(i == 0 ? "OnMouseDown" : i == points.Count - 1 ? "OnMouseUp" : "OnMouseDrag", SendMessageOptions.DontRequireReceiver);
        }
        Settle();
        return true;
    }

    static Vector3? Shift(string entry)
    {
        string[] xy = entry.Split(',');
        return xy.Length == 2 && float.TryParse(xy[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float x)
            && float.TryParse(xy[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float y) ? new Vector3(x, y, 0) : null;
    }

    /// <summary>Presses on the object and holds it for the given frames before letting go.</summary>
    public static bool Hold(string name, int frames)
    {
        GameObject go = Touchable(name);
        if (go == null) return false;
        Vector2 point = ScreenPoint(go);
        EngineHost.QueueTouch(point, TouchPhase.Began);
        EngineHost.Step();
        for (int i = 0; i < frames; i++)
        {
            EngineHost.QueueTouch(point, TouchPhase.Moved);
            EngineHost.Step();
        }
        EngineHost.QueueTouch(point, TouchPhase.Ended);
        EngineHost.Step();
        Settle();
        return true;
    }

    /// <summary>The screen point of the object's collider centre (plus a world shift).</summary>
    static Vector2 ScreenPoint(GameObject go, Vector3 shift = default)
    {
        Vector2 offset = go.GetComponent<BoxCollider2D>() is BoxCollider2D box ? box.offset : Vector2.zero;
        Vector3 p = Camera(go).WorldToScreenPoint(go.transform.position + (Vector3)offset + shift);
        return new Vector2(p.x, p.y);
    }

    /// <summary>The stage's close-up or room camera; where no stage runs, the scene's camera (or none).</summary>
    static Camera Camera(GameObject go) => BaseGameManager.Instance == null ? UnityEngine.Object.FindObjectOfType<Camera>()
        : go.layer == Kit.UpLayer ? BaseGameManager.Instance.GetCameraCon.GetUpCamera.GetComponent<Camera>()
        : BaseGameManager.Instance.GetCameraCon.GetBgCamera.GetComponent<Camera>();

    /// <summary>The object, if a touch can reach it: a UI button, or an object a camera sees.</summary>
    static GameObject Touchable(string name) => Find(name) is GameObject go && (go.layer == Kit.UILayer || Camera(go) != null) ? go : null;

    /// <summary>
    /// The active object with that name (or path ending "parent/name"), one with an enabled collider
    /// before one without; "item:TAG" is the item box slot holding that item.
    /// </summary>
    public static GameObject Find(string name)
    {
        if (name.StartsWith("item:"))
        {
            var item = BaseGameManager.Instance?.GetItem;
            int slot = item == null ? -1 : item.Items.ToList().IndexOf(name.Substring(5));
            return slot < 0 ? null : item.GetComponentsInChildren<UIButton>(true)[slot].gameObject;
        }
        string[] path = name.Split('/');
        return AllObjects()
            .Where(go => go.activeInHierarchy && Matches(go.transform, path))
            .OrderByDescending(go => go.GetComponent<Collider2D>() is Collider2D c && c.enabled)
            .FirstOrDefault();
    }

    static bool Matches(Transform t, string[] path)
    {
        for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
            if (t == null || t.name != path[i]) return false;
        return true;
    }

    static IEnumerable<GameObject> AllObjects()
    {
        for (int i = 0; i < SceneManager.sceneCount; i++)
            foreach (var root in SceneManager.GetSceneAt(i).GetRootGameObjects())
                foreach (var t in root.GetComponentsInChildren<Transform>(true))
                    yield return t.gameObject;
    }

    static UIManager UI => UnityEngine.Object.FindObjectOfType<UIManager>();

    static bool SendIfWaiting()
    {
        var text = UI?.GetTextWindow;
        if (text == null || !text.IsActive || !text.IsWait || !text.IsSendButton || !text.IsSendButtonColl) return false;
        text.GetComponentsInChildren<UIButton>().First(b => b.name == "SendButton").SendMessage("OnClick");
        return true;
    }

    /// <summary>Prints what changed on screen since the last frame; true when anything did.</summary>
    static bool Watch()
    {
        bool changed = false;
        void Show(string what, string now, Func<string, string> line)
        {
            seen.TryGetValue(what, out string before);
            if (now == before) return;
            seen[what] = now;
            changed = true;
            string text = line(before);
            if (text != null) Out.WriteLine(text);
        }

        Show("scene", SceneManager.GetActiveScene().name, _ => "[scene] " + SceneManager.GetActiveScene().name);
        var manager = BaseGameManager.Instance;
        var ui = UI;
        if (manager != null && manager.IsInit)
        {
            Show("room", manager.GetBgObj.GetBgName, _ => "[room] " + manager.GetBgObj.GetBgName);
            string up = manager.GetUpScreen.GetComponentsInChildren<UpObj>().Select(u => u.name).LastOrDefault();
            Show("closeup", up ?? "", before => up != null ? "[close-up] " + up : string.IsNullOrEmpty(before) ? null : "[close-up closed] " + before);
            string items = string.Join(",", manager.GetItem.Items);
            Show("items", items, before =>
            {
                var was = (before ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
                var now = manager.GetItem.Items;
                var lines = now.Except(was).Select(i => "[item got] " + i).Concat(was.Except(now).Select(i => "[item used] " + i));
                return lines.Any() ? string.Join("\n", lines) : null;
            });
        }
        // The bottom bar hides while the stage locks input and comes back when it frees it.
        if (ui != null && ui.ToolBar != null) Show("bar", ui.ToolBar.Bottombar.IsActive ? "shown" : "hidden", _ => null);
        if (ui != null && ui.GetTextWindow != null)
        {
            var text = ui.GetTextWindow;
            // A line is read once typed in full (the window resets its speed then).
            string line = text.IsActive && text.IsWait && (float)Kit.Get(text, "sendspeed") <= 0 ? ((UILabel)Kit.Get(Kit.Get(text, "windowlabel"), "label")).text : "";
            Show("text", line, _ => line == "" ? null : "[text] " + line);
        }
        if (ui != null && ui.GetStageClear != null)
        {
            bool clear = ((GameObject)Kit.Get(ui.GetStageClear, "body")).activeSelf;
            Show("clear", clear ? "shown" : "", _ => clear ? "[clear screen] stage " + SceneMerge.GetActiveSceneID() + " cleared" : null);
        }
        if (ui != null && ui.GetMenu != null)
        {
            Show("menu", ui.GetMenu.IsActive ? "open" : "", before => ui.GetMenu.IsActive ? "[menu] open" : before == "open" ? "[menu] closed" : null);
            var web = (NGUIWebview)Kit.Get(ui.GetMenu, "hintwebview");
            Show("webview", web.ViewStat ? web.GetURL : "", before => web.ViewStat ? "[web view] " + web.GetURL : string.IsNullOrEmpty(before) ? null : "[web view] closed");
        }
        var urls = EngineHost.OpenedURLs;
        Show("url", urls.Count.ToString(), _ => urls.Count > 0 ? "[url] " + urls[urls.Count - 1] : null);
        var ads = AdInterstitial.Instance?.Events;
        Show("ad", (ads?.Count ?? 0).ToString(), _ => ads != null && ads.Count > 0 && ads[ads.Count - 1] != "Init" ? "[ad] " + ads[ads.Count - 1] : null);
        // The select screens: the stages open (no grey cover) and cleared (their clear mark shown).
        var open = new List<int>();
        var cleared = new List<int>();
        foreach (var go in manager == null ? AllObjects() : Enumerable.Empty<GameObject>())
        {
            if (go.GetComponent<UI.PyramidSelect.UIPyramidScene>() is UI.PyramidSelect.UIPyramidScene p && p.Number > 0)
            {
                if (!((GameObject)Kit.Get(p, "gray")).activeSelf) open.Add(p.Number);
                if (((GameObject)Kit.Get(p, "clear")).activeSelf) cleared.Add(p.Number);
            }
            if (go.GetComponent<UI.StageSelect.UISceneLevel>() is UI.StageSelect.UISceneLevel l && l.Number > 0)
            {
                if (!((GameObject)Kit.Get(l, "grayfilter")).activeSelf) open.Add(l.Number);
                if (((List<GameObject>)Kit.Get(l, "options")).Any(o => o.name == "Clear" && o.activeSelf)) cleared.Add(l.Number);
            }
        }
        string stages = "open " + string.Join(" ", open.Distinct()) + "; cleared " + (cleared.Count > 0 ? string.Join(" ", cleared.Distinct()) : "none");
        Show("select", open.Count > 0 ? stages : "", _ => open.Count > 0 ? "[select] " + stages : null);
        return changed;
    }
}
