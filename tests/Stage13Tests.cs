/*
 * Plays stage 13 to its clear screen. クリアドア stays shut while the 扉_サソリ text shows, and it opens
 * only after the axe, log and 焚き火 steps.
 */
using Xunit;

public class Stage13Tests : PlayTest
{
    [Fact]
    public void BoxAxeLogTorchThenDoorClearsTheStage()
    {
        Start("Stage13");
        // Without the torch the scorpion keeps the door shut.
        Tap("クリアドア");
        Assert.Contains("[text] 扉_サソリ", Seen);
        Assert.False(BaseGameManager.Instance.IsCleared);

        Tap("箱St13", "錠St13", "ダイヤル1", "ダイヤル1", "ダイヤル3");
        // ダイヤル1 gets two taps, ダイヤル3 one, and ダイヤル4 six, while ダイヤル2 stays as it starts.
        for (int i = 0; i < 6; i++) Tap("ダイヤル4");
        Tap("箱開St13/アイテム斧St13", "UpClose", "UpClose", "RightArrow", "丸太St13", "UpClose", "LeftArrow",
            "焚き火", "UpClose", "クリアドア");
        Assert.Contains("[text] 扉_サソリ_散る", Seen);
        // The first door tap only shows the scatter text, so a second tap is needed for the clear
        // screen.
        Tap("クリアドア");
        Assert.Contains("[clear screen] stage 13 cleared", Seen);
        Assert.Equal(1, Pref("ステージ13_クリア"));
    }
}
