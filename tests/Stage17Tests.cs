/*
 * Plays stage 17. Both locks have to be dragged before 柵閉St17 opens the gate, and the dials 0936
 * then clear the stage. With one lock alone, the gate stays shut and 門開いた stays false.
 */
using Xunit;

public class Stage17Tests : PlayTest
{
    [Fact]
    public void LocksDraggedOpenTheGateAndTheDials0936ClearTheStage()
    {
        Start("Stage17");
        Assert.True(Host.Drag("上ロック左端", "上ロック右端", "上ロック右端"));
        Assert.True(Host.Drag("下ロック右端", "下ロック左端", "下ロック左端"));
        Tap("柵閉St17");
        Assert.NotNull(Host.Find("柵開St17"));
        Tap("RightArrow", "ラクダ像", "ラクダ像", "UpClose", "LeftArrow", "クリアドア");
        Assert.Contains("[text] ラクダ", Seen);
        // Nine, three and six taps give 9, 3, 6. The leading 0 of 0936 takes no tap on ボタン00.
        Tap(Keys("ボタン01*9 ボタン02*3 ボタン03*6"));

        Assert.Contains("[clear screen] stage 17 cleared", Seen);
        Assert.Equal(1, Pref("ステージ17_クリア"));
    }

    [Fact]
    public void GateStaysShutWithOneLockOn()
    {
        Start("Stage17");
        Assert.True(Host.Drag("上ロック左端", "上ロック右端", "上ロック右端"));
        Tap("柵閉St17");

        Assert.Contains("[text] 鉄柵", Seen);
        Assert.Null(Host.Find("柵開St17"));
        Assert.False(Session.GetBoolean("門開いた"));
    }
}
