// Stand-in for the ad service's banner / rectangle manager: nothing is loaded, shown or paid for;
// each call is recorded (Events) and the tags now "shown" are kept (Banners, Rectangles).
using System.Collections.Generic;

public class AdManager : Singleton<AdManager>
{
    /// <summary>
    /// Ads are on while an AdManager is in the loaded scenes.
    /// </summary>
    public static bool IsAd { get { return Instance != null; } }

    /// <summary>
    /// Every call in order, e.g. "BannerShow 上段バナー", "RectangleHide " (empty tag), "Init".
    /// </summary>
    public readonly List<string> Events = new List<string>();
    /// <summary>
    /// Banner tags shown now, in the order they were shown.
    /// </summary>
    public readonly List<string> Banners = new List<string>();
    /// <summary>
    /// Rectangle tags shown now.
    /// </summary>
    public readonly List<string> Rectangles = new List<string>();

    public void Init()
    {
        Events.Add("Init");
    }

    public void BannerShow(string tag = "")
    {
        Events.Add("BannerShow " + tag);
        Show(Banners, tag);
    }

    /// <summary>
    /// An empty tag hides every banner.
    /// </summary>
    public void BannerHide(string tag = "")
    {
        Events.Add("BannerHide " + tag);
        Hide(Banners, tag);
    }

    public void RectangleShow(string tag)
    {
        Events.Add("RectangleShow " + tag);
        Show(Rectangles, tag);
    }

    /// <summary>
    /// An empty tag hides every rectangle.
    /// </summary>
    public void RectangleHide(string tag)
    {
        Events.Add("RectangleHide " + tag);
        Hide(Rectangles, tag);
    }

    static void Show(List<string> shown, string tag)
    {
        if (!shown.Contains(tag)) shown.Add(tag);
    }

    static void Hide(List<string> shown, string tag)
    {
        if (string.IsNullOrEmpty(tag)) shown.Clear();
        else shown.Remove(tag);
    }
}
