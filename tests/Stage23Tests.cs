/*
 * Plays stage 23. The wrong keys 2, 5, 9 light テンキー間違い only until Settle, and then 5, 9, 2 clear
 * the stage.
 */
using Xunit;

public class Stage23Tests : PlayTest
{
    [Fact]
    public void AWrongThreeShowsTheErrorLampThenKeys592OpenTheDoor()
    {
        Start("Stage23");
        Tap("クリアドア", "2", "5");
        TapUnsettled("9");
        Assert.NotNull(Host.Find("テンキー間違い"));
        Host.Settle();
        Assert.Null(Host.Find("テンキー間違い"));

        Tap("5", "9", "2");
        Assert.Contains("[clear screen] stage 23 cleared", Seen);
        Assert.Equal(1, Pref("ステージ23_クリア"));
    }
}
