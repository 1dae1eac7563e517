/*
 * Plays stage 19 through the camel's neck and the chest dials to the key, then uses the key on
 * クリアドア. Without the key, the door lights no クリアランプ and shows no clear screen.
 */
using System.Linq;
using Xunit;

public class Stage19Tests : PlayTest
{
    [Fact]
    public void CamelNeckThenDials158GiveTheKeyToTheDoor()
    {
        Start("Stage19");
        Tap("BackArrow", "BackArrow", "RightArrow", "ラクダ像", "ラクダ像St19/ラクダ首", "UpClose", "壁絵St17", "UpClose");
        Assert.Contains("[text] ラクダ_裏_壁画", Seen);
        Tap("LeftArrow", "柵開St17", "穴後St18", "宝箱", "宝箱蓋", "ボタン00");
        // One tap on ボタン00, five on ボタン01 and eight on ボタン02 give the 158 in the test name.
        Tap(Enumerable.Repeat("ボタン01", 5).Concat(Enumerable.Repeat("ボタン02", 8)).ToArray());
        Tap("アイテム鍵St19", "UpClose", "UpClose", "クリアドア");

        Assert.Contains("[item used] アイテム鍵St19", Seen);
        Assert.Contains("[clear screen] stage 19 cleared", Seen);
        Assert.Equal(1, Pref("ステージ19_クリア"));
    }

    [Fact]
    public void DoorStaysShutWithoutTheKey()
    {
        Start("Stage19");
        Tap("クリアドア");

        Assert.Null(Host.Find("クリアランプ"));
        Assert.DoesNotContain("[clear screen]", Seen);
    }
}
