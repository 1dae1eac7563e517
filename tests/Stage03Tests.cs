/*
 * Plays Stage03. Statue keys 3 1 2 0 in the right view give the torch at 蒔St03, which is used on
 * ツタSt03 so the door clears the stage. Keys 0 1 2 3 give no torch, and the door only prints its
 * text.
 */
using Xunit;

public class Stage03Tests : PlayTest
{
    [Fact]
    public void StatueLightsTheTorchThatBurnsTheVines()
    {
        Start("Stage03");
        Tap("RightArrow", "3", "1", "2", "0", "蒔St03", "UpClose", "LeftArrow", "ツタSt03", "クリアドア");

        Assert.Contains("[item used] アイテム松明St03", Seen);
        Assert.Contains("[clear screen] stage 3 cleared", Seen);
        Assert.Equal(1, Pref("ステージ3_クリア"));
    }

    [Fact]
    public void WrongStatueOrderGivesNoTorchAndTheVinesOnlyTalk()
    {
        Start("Stage03");
        Tap("RightArrow", "0", "1", "2", "3", "蒔St03");
        Assert.Null(Host.Find("柱炎St03"));
        Assert.Empty(BaseGameManager.Instance.GetItem.Items);

        Tap("LeftArrow", "ツタSt03", "クリアドア");
        Assert.Contains("[text] 扉の蔓", Seen);
        Assert.DoesNotContain("[clear screen]", Seen);
    }
}
