/*
 * Plays the screens around the stages by tapping as a player would: the opening, both stage
 * selects, the clear screen, home, the menu, the ending, the result and resume from pause. Each
 * test checks the printed scene, select, url, web view and ad lines, and the saved progress read
 * through Pref. Saved writes progress after a fresh engine reset and before a scene starts.
 * ClearStage01 replays Stage01's winning taps to reach its clear screen.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The screens around the stages, each played from its start the player's way.</summary>
public class ScreenTests : PlayTest
{
    /// <summary>
    /// The same taps that Stage01Tests uses to clear Stage01: the close-up, four keys, then the
    /// door.
    /// </summary>
    static readonly string[] ClearStage01 = { "石像St01", "0", "1", "1", "2", "クリアドア" };

    /// <summary>
    /// Counts the occurrences of a line in everything printed. Regex.Escape makes brackets such as
    /// those in [scene] match literally.
    /// </summary>
    int Count(string line) => Regex.Matches(Seen, Regex.Escape(line)).Count;

    /// <summary>Saved progress set before a start (the engine reset first reads this test's own folder).</summary>
    static void Saved(string key, object value)
    {
        // The reset comes first so the value lands in this test's folder. Only ints and strings
        // are handled, and any other value fails the string cast.
        EngineHost.Reset();
        if (value is int i) PlayerPrefs.SetInt(key, i);
        else PlayerPrefs.SetString(key, (string)value);
    }

    [Fact]
    public void OpeningPlaysItsPagesThenSkipShowsOnceSeen()
    {
        Start("Opening");
        // The first showing has no Skip. Once the pages are done, the saved seen flag makes the
        // second start offer Skip, giving a second Stage01 line.
        Assert.Null(Host.Find("Skip"));
        Tap("Next", "Next", "Next");
        Assert.Contains("[scene] Stage01", Seen);
        Assert.Equal(1, Pref("オープニング見た"));

        Start("Opening");
        Tap("Skip");
        Assert.Equal(2, Count("[scene] Stage01"));
    }

    [Fact]
    public void PyramidSelectOpensStageOneOnlyAndTurnsChronologyPages()
    {
        Saved("コレクション03", 1);
        Start("Select");
        // With nothing cleared, only stage 1 is open and its open flag is saved. The コレクション03
        // saved beforehand shows on page 2.
        Assert.Contains("[select] open 1; cleared none", Seen);
        Assert.Equal(1, Pref("ステージ1_解放"));

        Tap("Stage02", "Next");
        // Stage02 is locked, so tapping it loads nothing. Next turns to Page2, which has no Next
        // of its own.
        Assert.DoesNotContain("[scene] Stage02", Seen);
        Assert.NotNull(Host.Find("Page2"));
        Assert.NotNull(Host.Find("コレクション03"));
        Assert.Null(Host.Find("Next"));
        Tap("Back", "Stage01");
        Assert.Contains("[scene] Stage01", Seen);
    }

    [Fact]
    public void GridSelectLoadsAnOpenStageAndGoesHome()
    {
        Start("StageSelect");
        Assert.Contains("[select] open 1; cleared none", Seen);
        Tap("Stage01");
        Assert.Contains("[scene] Stage01", Seen);

        Start("StageSelect");
        Tap("Home");
        Assert.Contains("[scene] Home", Seen);
    }

    [Fact]
    public void ClearScreenMailsThenSelectShowsTheNextStageOpen()
    {
        Start("Stage01");
        Tap(ClearStage01);
        Tap("ClearMail", "ClearSelect");
        Assert.Contains("[url] mailto:support@example.com?subject=%E3%82%B2", Seen);
        Assert.Contains("[select] open 1 2; cleared 1", Seen);
    }

    [Fact]
    public void HomeLiftsTheFadeAndGoesOnToSelectAndBack()
    {
        Start("Stage01");
        Tap(ClearStage01);
        Tap("ClearHome", "Select", "Home");
        Assert.False(CameraFade.IsActive);
        // The screen itself, not a button: no stage camera sees it, and the run goes on
        Assert.False(Host.Tap("Home"));
        Tap("Select");
        // Only the text after the last Home line is searched, so the Select line must come from
        // the tap made after returning Home.
        Assert.Contains("[scene] Select", Seen.Substring(Seen.LastIndexOf("[scene] Home")));
    }

    [Fact]
    public void MenuLocksTheRoomShowsTheHintPageAndGoesToSelect()
    {
        Start("Stage01");
        Tap("Home");
        var manager = BaseGameManager.Instance;
        Assert.True(manager.GetBgObj.IsColl);
        Assert.Null(Host.Find("Topbar"));
        // Opening the menu locks the room, hides the top bar and shows the rectangle ad.
        Assert.Contains("レクタングル", AdManager.Instance.Rectangles);

        Tap("MenuHint", "MenuBack", "MenuAnswer");
        // The hint page URL carries the stage number and the answer flag. After MenuBack closes
        // the web view, MenuAnswer sets IsAnswewr and hides its own button.
        Assert.Contains("[web view] hint/index.php?os=android&stage=1&adenable=adon&answer=on", Seen);
        Assert.Contains("[web view] closed", Seen);
        Assert.True(manager.GetUIManager.GetMenu.IsAnswewr);
        Assert.Null(Host.Find("MenuAnswer"));

        Tap("MenuBack");
        Assert.Contains("[menu] closed", Seen);
        Assert.False(manager.GetBgObj.IsColl);
        Tap("Home", "MenuSelect");
        Assert.Contains("[scene] Select", Seen);
    }

    [Fact]
    public void MenuAnswerWithTheAnswerButtonLeftEmptyStillAnswers()
    {
        Start("Stage01");
        var menu = BaseGameManager.Instance.GetUIManager.GetMenu;
        // The answer entry inside the menu's button field is set to null, and the result is
        // written back to the menu before it opens.
        Kit.Set(menu, "button", Kit.Set(Kit.Get(menu, "button"), "answer", null));
        Tap("Home", "MenuAnswer");
        Assert.True(menu.IsAnswewr);
        // The menu must answer with the empty button and log no line starting with Exception.
        Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Exception"));
    }

    [Fact]
    public void Ending20GoesToSelectOnAnyTap()
    {
        Start("Ending20");
        Tap("Display");
        Assert.Contains("[scene] Select", Seen);
    }

    [Fact]
    public void ResultRecordsReviewOrDecline()
    {
        Saved("reviewurl", "review/page");
        Start("Result");
        // Review saves 1, opens the saved review URL and hides NotReview. Declining saves 2 and
        // goes Home.
        Tap("Review");
        Assert.Equal(1, Pref("レビュー"));
        Assert.Contains("[url] review/page", Seen);
        Assert.Null(Host.Find("NotReview"));

        Start("Result");
        Tap("NotReview");
        Assert.Equal(2, Pref("レビュー"));
        Assert.Contains("[scene] Home", Seen);
    }

    [Fact]
    public void ResumeFromPauseShowsTheInterstitial()
    {
        Start("Stage01");
        Host.Pause();
        // Pausing and resuming through Host.Pause must show the interstitial exactly once.
        Assert.Contains("[ad] FullScreenAdShow", Seen);
        Assert.Equal(1, AdInterstitial.Instance.Events.Count(e => e == "FullScreenAdShow"));
    }
}
