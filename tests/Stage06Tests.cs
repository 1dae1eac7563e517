/*
 * Plays Stage06. The cloth cleans the mural and the pot is taken. The door keypad code 0 1 2 0 3
 * then clears the stage and saves アイテム瓶取得 for Stage07. A wrong fifth key wipes the entry but
 * leaves the keypad open.
 */
using Xunit;

public class Stage06Tests : PlayTest
{
    [Fact]
    public void ClothMuralPotThenKeypadClearsTheStage()
    {
        Start("Stage06");
        Tap("メジェド様St06", "UpClose", "床絵St06", "壁絵汚れ", "UpClose", "ポッドアイテム", "UpClose", "クリアドア", "0", "1", "2", "0", "3");

        Assert.Contains("[item used] アイテム布巾St06", Seen);
        Assert.Contains("[clear screen] stage 6 cleared", Seen);
        Assert.Equal(1, Pref("ステージ6_クリア"));
        Assert.Equal(1, Pref("アイテム瓶取得"));
    }

    [Fact]
    public void WrongFiveKeysAreClearedSoTheCodeCanBeEnteredAgain()
    {
        Start("Stage06");
        Tap("クリアドア", "0", "1", "2", "0", "0");
        Assert.NotNull(Host.Find("テンキーSt06"));
        Assert.DoesNotContain("[clear screen]", Seen);

        Tap("0", "1", "2", "0", "3");
        Assert.Contains("[clear screen] stage 6 cleared", Seen);
    }
}
