/*
 * Plays Stage08. A drag three times round the head drops it, and the rope and blade from the box
 * make the axe. Tapping the cracked wall with the axe marks the stage cleared, and tapping the
 * broken wall shows the clear screen. Without the axe, the wall only prints its text.
 */
using Xunit;

public class Stage08Tests : PlayTest
{
    // Three times round the head's four marks (top, right, bottom, left), then let go.
    static readonly string[] HeadThreeTimesRound = { "頭",
        "0,1.5", "2.5,0.1", "0,-1.5", "-2.5,0.1", "0,1.5", "2.5,0.1", "0,-1.5", "-2.5,0.1", "0,1.5", "2.5,0.1", "0,-1.5", "-2.5,0.1", "0,0" };

    [Fact]
    public void HeadFallsThenAxeBreaksTheWallAndTheHoleClearsTheStage()
    {
        Start("Stage08");
        Tap("LeftArrow", "石像St08");
        Assert.True(Host.Drag(HeadThreeTimesRound));
        Assert.Contains("[text] 落ちた頭", Seen);
        Assert.NotNull(Host.Find("石像落ちSt08"));

        Tap("キラキラSt08", "UpClose", "箱ロープSt08", "箱閉St08/箱ロープSt08", "箱閉St08/箱", "箱開St08/アイテムロープSt08", "UpClose",
            "箱開St08/アイテム刃St08", "棒と刃", "UpClose", "UpClose", "RightArrow", "壁ヒビSt08");
        Assert.Contains("[item got] アイテム斧St08", Seen);
        // IsCleared is already true once the wall breaks, before the broken wall is tapped for the
        // clear screen.
        Assert.True(BaseGameManager.Instance.IsCleared);

        Tap("壁壊れSt08");
        Assert.Contains("[clear screen] stage 8 cleared", Seen);
        Assert.Equal(1, Pref("ステージ8_クリア"));
    }

    [Fact]
    public void CrackedWallWithoutTheAxeOnlyTalks()
    {
        Start("Stage08");
        Tap("壁ヒビSt08");

        Assert.Contains("[text] 亀裂", Seen);
        Assert.False(BaseGameManager.Instance.IsCleared);
        Assert.Null(Host.Find("壁壊れSt08"));
    }
}
