/*
 * Plays stage 16 with and without the knife. With it, all four 紐 are cut and the dials clear the
 * stage and unlock stage 17. Without it, 紐03 stays and the ボンドとった flag stays false.
 */
using Xunit;

public class Stage16Tests : PlayTest
{
    [Fact]
    public void KnifeCutsTheBondsAndTheDials619ClearTheStage()
    {
        Start("Stage16");
        Tap("RightArrow", "アイテムナイフSt16", "UpClose", "LeftArrow", "LeftArrow", "棺", "紐00", "紐01", "紐02", "紐03");
        Assert.Contains("[item used] アイテムナイフSt16", Seen);
        Tap("RightArrow", "RightArrow", "壁", "UpClose", "LeftArrow", "クリアドア");
        Assert.Contains("[text] 壁_ミイラあり", Seen);
        // Six, one and nine taps on ボタン00, ボタン01 and ボタン02 give the 619 in the test name.
        Tap(Keys("ボタン00*6 ボタン01 ボタン02*9"));

        Assert.Contains("[clear screen] stage 16 cleared", Seen);
        Assert.Equal(1, Pref("ステージ16_クリア"));
        Assert.Equal(1, Pref("ステージ17_解放"));
    }

    [Fact]
    public void BondsStayUncutWithoutTheKnife()
    {
        Start("Stage16");
        Tap("LeftArrow", "棺", "紐00", "紐01", "紐02", "紐03");

        Assert.NotNull(Host.Find("紐03"));
        Assert.False(Session.GetBoolean("ボンドとった"));
        Assert.Contains("[text] 棺_接着剤あり", Seen);
    }
}
