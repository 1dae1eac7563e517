using Xunit;

public class Stage04Tests : PlayTest
{
    /// <summary>Scoop from the right view, dig the mound in the left one, take the ocarina, back to the middle.</summary>
    void DigOutTheOcarina(params string[] notes)
    {
        Start("Stage04");
        Tap("RightArrow", "アイテムスコップSt04", "UpClose", "LeftArrow", "LeftArrow", "砂山St04", "砂山", "オカリナ");
        Tap(notes);
        Tap("UpClose", "UpClose", "RightArrow", "item:アイテムオカリナSt04");
    }

    [Fact]
    public void MelodyInTheMiddleViewOpensTheDoor()
    {
        // Notes played in the left view are dropped when the ocarina is opened from the item box.
        DigOutTheOcarina("0", "4");
        Tap("0", "4", "5", "0", "3");

        Assert.Contains("[clear screen] stage 4 cleared", Seen);
        Assert.Equal(1, Pref("ステージ4_クリア"));
    }

    [Fact]
    public void WrongMelodyIsClearedForTheNextTry()
    {
        DigOutTheOcarina();
        Tap("0", "4", "5", "0", "2");
        Assert.Null(Host.Find("クリアランプ"));

        Tap("0", "4", "5", "0", "3");
        Assert.Contains("[clear screen] stage 4 cleared", Seen);
    }
}
