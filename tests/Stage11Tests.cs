using Xunit;

public class Stage11Tests : PlayTest
{
    [Fact]
    public void ShortHoldFailsThenFullGaugeClearsTheStage()
    {
        Start("Stage11");
        Tap("扉上のパネル");
        // Let go before the gauge is full: the needle runs out, NG, and the gauge starts over.
        Assert.True(Host.Hold("ボタン", 30));
        Assert.Contains("[text] 失敗", Seen);
        Assert.DoesNotContain("[clear screen]", Seen);

        Assert.True(Host.Hold("ボタン", 110));
        Assert.Contains("[clear screen] stage 11 cleared", Seen);
        Assert.Equal(1, Pref("ステージ11_クリア"));
        Assert.Equal(1, Pref("ステージ12_解放"));
    }
}
