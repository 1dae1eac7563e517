// Stand-in for the ad service's banner / rectangle manager: nothing is loaded, shown or paid for;
// the rectangle tags now "shown" are kept (Rectangles).
using System.Collections.Generic;

public class AdManager : Singleton<AdManager>
{
    /// <summary>
    /// Ads are on while an AdManager is in the loaded scenes.
    /// </summary>
    public static bool IsAd { get { return Instance != null; } }

    /// <summary>
    /// Rectangle tags shown now.
    /// </summary>
    public readonly List<string> Rectangles = new List<string>();

    public void Init()
    {
    }

    public void BannerShow(string tag = "")
    {
    }

    public void BannerHide(string tag = "")
    {
    }

    public void RectangleShow(string tag)
    {
        if (!Rectangles.Contains(tag)) Rectangles.Add(tag);
    }

    /// <summary>
    /// An empty tag hides every rectangle.
    /// </summary>
    public void RectangleHide(string tag)
    {
        if (string.IsNullOrEmpty(tag)) Rectangles.Clear();
        else Rectangles.Remove(tag);
    }
}
