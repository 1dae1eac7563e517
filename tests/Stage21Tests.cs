/*
 * Plays stage 21. The pyramid dials set to 953 open it, and the orb placed on the statue's arm
 * clears the stage. The second test breaks 木箱St21 with the falling rock to reach the framed
 * keypad. It shows that 952 opens nothing, and that opening the pyramid alone still leaves the
 * stage uncleared.
 */
using Xunit;

public class Stage21Tests : PlayTest
{
    [Fact]
    public void DialsOpenThePyramidAndTheOrbOnTheArmClearsTheStage()
    {
        Start("Stage21");
        Assert.Contains("[text] 水晶落ちた時", Seen);
        Tap("RightArrow", "アイテムピラミッド", "ピラミッドSt21");
        // Nine, five and three taps on the three dials give 9, 5, 3.
        Tap(Keys("ダイヤル00*9 ダイヤル01*5 ダイヤル02*3"));
        Assert.Contains("[close-up] アイテムピラミッドオープンSt21", Seen);
        Tap("アイテムボール中", "UpClose", "UpClose", "UpClose", "LeftArrow", "石像St21", "腕St21", "UpClose", "クリアドア");

        Assert.Contains("[clear screen] stage 21 cleared", Seen);
        Assert.Equal(1, Pref("ステージ21_クリア"));
    }

    [Fact]
    public void FramedKeypadIgnoresAWrongReadingAndTheDoorWaitsForTheOrb()
    {
        Start("Stage21");
        Tap("クリアドア", "RightArrow", "アイテムピラミッド", "UpClose", "木箱St21");
        Assert.DoesNotContain("アイテムフレームSt21", Seen);
        // The rock can be hit only while it falls (at random): tap until it lands on the box.
        for (int i = 0; i < 10 && !Seen.Contains("[text] 木箱壊した時"); i++) Tap("落石01");
        Tap("木箱St21", "フレームSt21", "ピラミッド枠St21");
        Assert.Contains("[close-up] フレームありアップSt21", Seen);
        // Two taps on ダイヤル02 leave the reading one short. The single tap below makes it 953.
        Tap(Keys("ダイヤル00*9 ダイヤル01*5 ダイヤル02*2"));
        Assert.DoesNotContain("アイテムピラミッドオープンSt21", Seen);
        Tap("ダイヤル02");

        Assert.Contains("[close-up] アイテムピラミッドオープンSt21", Seen);
        Assert.False(BaseGameManager.Instance.IsCleared);
        Assert.DoesNotContain("[clear screen]", Seen);
    }
}
