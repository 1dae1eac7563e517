/*
 * Plays stage 9 to its clear screen. It also checks that a wrong box code leaves the pad up for a
 * second try. All assertions read the Seen log, the found objects and the saved prefs.
 */
using Xunit;

public class Stage09Tests : PlayTest
{
    [Fact]
    public void SandSwipeThenBoxCodeSnakeTurnedAndDoorClearsTheStage()
    {
        Start("Stage09");
        Tap("RightArrow", "床絵前St09");
        // The six identical drag points all sit at 3,0, so the 砂 swipe has no travel across cells.
        Assert.True(Host.Drag("砂", "3,0", "3,0", "3,0", "3,0", "3,0", "3,0"));
        Tap("UpClose", "床絵後St09");
        Assert.Contains("[text] 壁画", Seen);

        Tap("UpClose", "LeftArrow", "箱St09", "箱", "6", "1", "3", "7", "箱開St09/アイテム蛇St09", "上", "上", "中", "中", "下", "UpClose", "St09クリアドア");
        Assert.Contains("[clear screen] stage 9 cleared", Seen);
        Assert.Equal(1, Pref("ステージ9_クリア"));
    }

    [Fact]
    public void WrongBoxCodeShowsTheKeysAgainAndStartsOver()
    {
        Start("Stage09");
        // 1, 2, 4, 5 is not the box code, so the pad's key 1 must still be found after the fourth
        // key.
        Tap("箱St09", "箱", "1", "2", "4", "5");
        Assert.NotNull(Host.Find("テンキーSt09/テンキーマネSt09/1"));
        Assert.DoesNotContain("箱開St09", Seen);

        Tap("6", "1", "3", "7");
        Assert.Contains("[close-up] 箱開St09", Seen);
    }
}
