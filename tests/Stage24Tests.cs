/*
 * Plays stage 24. The memo wetted in 水瓶 becomes アイテム水メモSt24, and the keys 3 and 2 on the door pad
 * clear the stage. A wrong pair shows テンキーNG only until Settle.
 */
using Xunit;

public class Stage24Tests : PlayTest
{
    [Fact]
    public void WetMemoThenKeys3And2OpenTheDoor()
    {
        Start("Stage24");
        Tap("St24アイテムメモ", "UpClose", "LeftArrow", "水瓶", "水St24");
        Assert.Contains("[item got] アイテム水メモSt24", Seen);
        Tap("UpClose", "RightArrow", "St24クリアドア", "テンキー入力St24", "3", "2");

        Assert.Contains("[clear screen] stage 24 cleared", Seen);
        Assert.Equal(1, Pref("ステージ24_クリア"));
    }

    [Fact]
    public void AWrongPairShowsNGForAMoment()
    {
        Start("Stage24");
        Tap("St24クリアドア", "テンキー入力St24", "1");
        // The second key ends the pair, so the NG lamp is checked here, before the pending steps
        // run out.
        TapUnsettled("2");
        Assert.NotNull(Host.Find("テンキーNG"));
        Host.Settle();
        Assert.Null(Host.Find("テンキーNG"));
        Assert.DoesNotContain("[clear screen]", Seen);
    }
}
