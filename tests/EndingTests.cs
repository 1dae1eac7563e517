/*
 * Plays the good and bad ending scenes by tapping, and checks four things: which lines show, when
 * pages and buttons appear, which URLs open, and that Title and Select still change the scene
 * after Host.Pause.
 */
using UnityEngine;
using Xunit;

public class EndingTests : PlayTest
{
    internal static float Alpha(string line) => Host.Find(line).GetComponent<UILabel>().alpha;

    [Fact]
    public void EndingLinesThenQuestionsThenMailAndReview()
    {
        PlayerPrefs.SetString("reviewurl", "review/page");
        Start("ED");
        Assert.Equal(1, Alpha("EDLine1"));
        Tap("EDFrame");
        Assert.Equal(0, Alpha("EDLine1"));
        Assert.Equal(1, Alpha("EDLine2"));
        Tap("EDFrame", "EDFrame");
        Assert.Null(Host.Find("EDLine3"));
        Tap("Page01Yes");
        Assert.NotNull(Host.Find("EDPage02Yes"));
        Tap("Page02No", "Mail", "Review");

        // The subject is escaped with the game's own MyEscapeURL. The second URL is the one stored
        // under reviewurl at the start of the test, and the list keeps the order of the Mail and
        // Review taps.
        Assert.Equal(new[] { "mailto:support@example.com?subject=" + PublicMethod.MyEscapeURL("ゲームの改善点など"), "review/page" }, EngineHost.OpenedURLs);
    }

    [Fact]
    public void BadEndingLinesThenTitle()
    {
        Start("ED_BAD");
        Tap("BADFrame", "BADFrame");
        Assert.Equal(1, Alpha("BADLine3"));
        Assert.Null(Host.Find("Title"));
        Tap("BADFrame", "Title");

        Assert.Contains("[scene] Home", Seen);
    }

    [Fact]
    public void EndingButtonsWorkAgainAfterReviewAndBackToTheApp()
    {
        Start("ED_BAD");
        Tap("BADFrame", "BADFrame", "BADFrame", "Review");
        // Host.Pause comes right after the Review tap, so the next tap checks that the ending
        // buttons still react once the app is paused.
        Host.Pause();
        Tap("Title");
        Assert.Contains("[scene] Home", Seen);

        Start("ED");
        Tap("EDFrame", "EDFrame", "EDFrame", "Page01No", "Page02No", "Review");
        Host.Pause();
        Tap("Select");
        Assert.Contains("[scene] Select", Seen);
    }
}
