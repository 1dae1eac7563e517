using Xunit;

public class Stage12Tests : PlayTest
{
    [Fact]
    public void PadAnkhAndKeyClearTheStage()
    {
        Start("Stage12");
        Tap("箱St12", "錠St12", "1", "3", "5", "7");
        // A wrong four keys: the pad shows every key again and the box stays shut.
        Assert.NotNull(Host.Find("1"));
        Assert.False(Session.GetBoolean("テンキー正解", false));

        Tap("0", "2", "4", "6", "箱開St12/アイテムアンクSt12", "アンク上部", "アンク上部", "アンク上部");
        Assert.Contains("[item got] アイテム鍵St12", Seen);
        Tap("UpClose", "UpClose", "クリアドア");
        Assert.Contains("[clear screen] stage 12 cleared", Seen);
        Assert.Equal(1, Pref("ステージ12_クリア"));
    }
}
