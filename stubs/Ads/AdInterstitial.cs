// Stand-in for the ad service's full-screen (interstitial) ads: nothing is loaded, shown or paid
// for; each call is recorded in Events.
using System.Collections.Generic;

public class AdInterstitial : Singleton<AdInterstitial>
{
    /// <summary>
    /// Every call in order: "Init", "FullScreenAdShow", "StageSelectAdShow".
    /// </summary>
    public readonly List<string> Events = new List<string>();

    public void Init()
    {
        Events.Add("Init");
    }

    /// <summary>
    /// 全面広告 (shown on resume from pause); closed at once here.
    /// </summary>
    public void FullScreenAdShow()
    {
        Events.Add("FullScreenAdShow");
    }

    /// <summary>
    /// The full-screen ad of the stage-select screen; closed at once here.
    /// </summary>
    public void StageSelectAdShow()
    {
        Events.Add("StageSelectAdShow");
    }
}
