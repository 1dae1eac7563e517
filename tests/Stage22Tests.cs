/*
 * Plays stage 22. Tapping both wings shows マーク03 and hides RightArrow, and tapping them again
 * undoes this. One tap on ダイヤル00 and two on ダイヤル02 then read 102 and clear the stage.
 */
using Xunit;

public class Stage22Tests : PlayTest
{
    [Fact]
    public void WingsShowTheMarksAndDials102OpenTheDoor()
    {
        Start("Stage22");
        Tap("BackArrow", "LeftArrow", "左翼", "右翼");
        Assert.NotNull(Host.Find("マーク03"));
        Assert.Null(Host.Find("RightArrow"));
        Tap("左翼", "右翼");
        Assert.Null(Host.Find("マーク03"));
        Tap("RightArrow", "部屋02扉", "クリアドア", "ダイヤル00", "ダイヤル02");
        // A wrong reading gets no answer.
        Assert.Null(Host.Find("テンキーOK"));
        Tap("ダイヤル02");

        Assert.Contains("[clear screen] stage 22 cleared", Seen);
        Assert.Equal(1, Pref("ステージ22_クリア"));
    }
}
