/*
 * Plays the last stage along two routes. The full route through the box, the screws and the plug
 * loads ED. Entering the pedestal code, then tapping クリアドア twice without the screws and plug,
 * loads ED_BAD. Both routes save the stage 25 clear and send exactly one clearstage=25 message.
 */
using System.Linq;
using Xunit;

public class Stage25Tests : PlayTest
{
    [Fact]
    public void TrueRouteThroughBoxScrewsAndPlugLoadsED()
    {
        Start("Stage25");
        Tap("BackArrow", "BackArrow", "BackArrow", "BackArrow", "石像St25", "腕St25", "UpClose", "UpClose",
            "部屋02扉", "部屋03扉", "部屋04扉", "部屋05扉", "台座", "台座蓋St25", "0", "6", "4", "2", "8", "鍵St25", "UpClose", "UpClose",
            "箱", "宝箱St25", "宝箱St25", "アイテムドライバーSt25", "UpClose", "UpClose",
            "地面穴", "ネジ00", "ネジ01", "ネジ02", "ネジ03", "蓋St25", "コンセントオフ", "UpClose", "部屋06扉", "クリアドア");

        Assert.Contains("[scene] ED", Seen);
        // EDLine1 is fully visible, at alpha 1, once ED has loaded.
        Assert.Equal(1, EndingTests.Alpha("EDLine1"));
        Assert.Equal(1, Pref("ステージ25_クリア"));
        Assert.Equal(new[] { "clearstage=25" }, ActTransmission.DataTransmission.Sent);
    }

    [Fact]
    public void WrongFiveShowsTheKeysAgainThenTheKeyInTheEndDoorLoadsEDBad()
    {
        Start("Stage25");
        Tap("台座", "台座蓋St25", "0", "6", "4", "8", "2");
        // A wrong five leaves all ten keys, 0 through 9, findable.
        Assert.True(Enumerable.Range(0, 10).All(i => Host.Find(i.ToString()) != null));
        // Only one 台座St25 close-up is logged, so the retry happens in the close-up that is already
        // open.
        Assert.Single(Seen.Split('\n'), l => l == "[close-up] 台座St25");
        Tap("0", "6", "4", "2", "8", "鍵St25", "UpClose", "UpClose", "部屋06扉", "クリアドア", "クリアドア");

        Assert.Contains("[scene] ED_BAD", Seen);
        // Since "[scene] ED_BAD" also contains "[scene] ED", the check strips \r and matches with
        // a trailing newline.
        Assert.DoesNotContain("[scene] ED\n", Seen.Replace("\r", ""));
        Assert.Equal(1, Pref("ステージ25_クリア"));
        Assert.Equal(new[] { "clearstage=25" }, ActTransmission.DataTransmission.Sent);
    }
}
