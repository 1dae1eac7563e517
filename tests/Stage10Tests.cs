/*
 * Plays stage 10 to its clear screen. It also checks that クリアドア does nothing before the 床絵扉St10
 * step, and that 砂山 gives up コレクション02.
 */
using Xunit;

public class Stage10Tests : PlayTest
{
    [Fact]
    public void GemUnderThePotLightOnTheMovedJarLitsThePictureDigLidThenClearDoor()
    {
        Start("Stage10");
        // The first tap on the gem lands on pot 02 covering it, which slides aside
        Tap("BackArrow", "部屋04への扉", "アイテムジェム");
        Assert.DoesNotContain("[item got]", Seen);
        // This tap on アイテムジェム is the second one, and it picks the gem up.
        Tap("アイテムジェム", "UpClose", "BackArrow", "BackArrow", "BackArrow", "部屋01への扉", "水瓶右St07",
            "床絵St10", "UpClose", "LeftArrow", "石像St10", "石像", "RightArrow", "床絵St10", "床絵", "床絵扉St10");
        // The stage counts as cleared here, once 床絵扉St10 is tapped, before クリアドア is ever reached.
        Assert.True(BaseGameManager.Instance.IsCleared);

        Tap("UpClose", "水瓶右St07", "右部屋01への扉", "部屋02への扉", "部屋03への扉", "部屋04への扉", "クリアドア");
        Assert.Contains("[clear screen] stage 10 cleared", Seen);
        Assert.Equal(1, Pref("ステージ10_クリア"));
    }

    [Fact]
    public void ClearDoorStaysShutBeforeTheLidAndTheSandHidesTheCollection()
    {
        Start("Stage10");
        Tap("クリアドア");
        Assert.False(BaseGameManager.Instance.IsCleared);
        Assert.DoesNotContain("[clear screen]", Seen);

        // 砂山 is tapped first, since the test name says it hides コレクション02. Taking the piece then
        // stores 1 under that same pref name.
        Tap("砂山", "コレクション02");
        Assert.Equal(1, Pref("コレクション02"));
        Assert.Contains("[text] コレクション", Seen);
    }
}
