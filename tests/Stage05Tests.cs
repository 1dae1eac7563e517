/*
 * Plays Stage05 through stage 4's rooms. Statue keys 1 2 0 3 fill the jar, 柱炎St04 gives コレクション01,
 * and back in room 05 the jar is used on 柱炎St05 so the door clears. The painting opens only after
 * the ladder is dragged under it.
 */
using Xunit;

public class Stage05Tests : PlayTest
{
    [Fact]
    public void StatueFillsTheJarThatPutsOutTheDoorFire()
    {
        Start("Stage05");
        Tap("柱炎St05", "クリアドア");
        Assert.Contains("[text] 扉の炎", Seen);
        Assert.False(BaseGameManager.Instance.IsCleared);

        Tap("BackArrow", "BackArrow", "RightArrow", "1", "2", "0", "3", "水瓶St05", "UpClose", "LeftArrow", "部屋04へ",
            "RightArrow", "柱炎St04", "コレクションアイテム01", "LeftArrow", "部屋05へ", "柱炎St05", "クリアドア");

        Assert.Equal(1, Pref("コレクション01"));
        Assert.Contains("[clear screen] stage 5 cleared", Seen);
        Assert.Equal(1, Pref("ステージ5_クリア"));
    }

    [Fact]
    public void PaintingOpensOnlyWithTheLadderUnderIt()
    {
        Start("Stage05");
        Tap("RightArrow", "絵画St05裏");
        Assert.DoesNotContain("[close-up] 絵画St05", Seen);

        Assert.True(Host.Drag("はしごSt05", "右止め", "右止め"));
        Tap("絵画St05裏", "絵画00");
        Assert.Contains("[text] 壁画_無地", Seen);
        Assert.NotNull(Host.Find("絵画St05表"));
    }
}
