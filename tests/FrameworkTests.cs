/*
 * Plays Stage01 through the PlayTest helpers to check the rules every stage depends on. A text
 * window holds the stage until its send button is tapped, and background taps are blocked while
 * the room is locked. A close-up locks the room and reports it when the last one closes, and an
 * item is kept under its close-up tag until it is used. Each test reads live state from the
 * BaseGameManager singleton and what the game reported from the lines gathered in Seen.
 */
using EscapeSystem;
using UnityEngine;
using Xunit;

/// <summary>The room, close-up, item and text-window rules every stage rests on, shown in Stage01.</summary>
public class FrameworkTests : PlayTest
{
    static BaseGameManager Manager => BaseGameManager.Instance;

    [Fact]
    public void TextWindowWaitsForTheSendButtonBeforeTheStageGoesOn()
    {
        // AutoSend is turned off so the opening text stays open until SendButton is tapped.
        // PlayTest.Dispose turns it back on for the next test.
        Host.AutoSend = false;
        Start("Stage01");
        var text = Manager.GetUIManager.GetTextWindow;
        // The opening line waits, with the bottom bar hidden and the stage's arrow set-up not run.
        Assert.True(text.IsWait && text.IsActive);
        Assert.Null(Host.Find("Bottombar"));
        var back = Manager.GetUIManager.ToolBar.Bottombar.BackArrow.CachedTransform.gameObject;
        Assert.True(back.activeSelf);

        Tap("SendButton");
        Assert.False(text.IsActive);
        Assert.NotNull(Host.Find("Bottombar"));
        Assert.False(back.activeSelf);
    }

    [Fact]
    public void BackgroundTapsReachTheirHandlerOnlyWhileUnlocked()
    {
        Start("Stage01");
        Manager.GetBgObj.IsColl = true;
        Tap("石像St01");
        Assert.False(Manager.GetUpScreen.IsUp);

        Manager.GetBgObj.IsColl = false;
        Tap("石像St01");
        Assert.True(Manager.GetUpScreen.IsUp);
        // An open close-up keeps the room behind it from taps.
        Assert.True(Manager.GetBgObj.IsColl);
    }

    [Fact]
    public void ClosingTheLastCloseUpReportsTheRoomAndUnlocksIt()
    {
        Start("Stage01");
        string closed = null;
        Tap("石像St01");
        // The handler is attached after the tap that opened the close-up, so only the closing tap
        // can set closed.
        Manager.GetUpScreen.OnAllClose += tag => closed = tag;
        Assert.NotNull(Host.Find("UpClose"));

        Tap("UpClose");
        Assert.Equal("単独部屋の単独部屋", closed);
        Assert.False(Manager.GetBgObj.IsColl);
        Assert.Null(Host.Find("UpClose"));
    }

    [Fact]
    public void AnItemGotIsHeldUnderItsCloseUpTagUntilUsed()
    {
        Start("Stage01");
        Tap("アイテム土器02", "UpClose");
        Assert.True(Session.GetBoolean("土器02St02"));
        Assert.Equal(1, Pref("アイテム土器取得"));

        Tap("item:土器02St02");
        Assert.Contains("[close-up] 土器02St02", Seen);
        Manager.GetItem.ItemUsed("土器02St02");
        Assert.False(Session.GetBoolean("土器02St02"));
        Assert.Empty(Manager.GetItem.Items);
    }
}
