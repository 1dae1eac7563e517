/*
 * Plays stage 18. The bag is crushed with the assembled pickaxe, and its oil, held into the
 * chalice, clears the stage. An uncrushed bag leaves オイル入れ absent and the bag still in the
 * session.
 */
using Xunit;

public class Stage18Tests : PlayTest
{
    [Fact]
    public void PickaxeCrushesTheBagAndThePouredOilOpensTheDoor()
    {
        Start("Stage18");
        Tap("アイテム先St18", "UpClose", "アイテム棒St18", "ロッド", "UpClose");
        Tap("アイテム袋St18", "袋", "棒St18", "UpClose", "瓶St18", "瓶");
        // Holding オイル入れ for 60 pours the oil, and this alone sets IsCleared before クリアドア is
        // tapped.
        Assert.True(Host.Hold("オイル入れ", 60));
        Assert.True(BaseGameManager.Instance.IsCleared);
        Tap("クリアドア");

        Assert.Contains("[clear screen] stage 18 cleared", Seen);
        Assert.Equal(1, Pref("ステージ18_クリア"));
    }

    [Fact]
    public void ChaliceTakesNoOilFromAnUncrushedBag()
    {
        Start("Stage18");
        Tap("アイテム袋St18", "UpClose", "瓶St18", "瓶");

        Assert.Null(Host.Find("オイル入れ"));
        Assert.True(Session.GetBoolean("アイテム袋St18"));
    }
}
