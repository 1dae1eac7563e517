/*
 * Plays Stage01 from its opening text. Entering 0 1 1 2 in the close-up and then tapping the door
 * clears the stage, saves the clear and opens stage 2. Entering 0 1 2 1 leaves the stage uncleared
 * and nothing saved.
 */
using Xunit;

public class Stage01Tests : PlayTest
{
    [Fact]
    public void ArmSequenceThenDoorClearsTheStage()
    {
        Start("Stage01");
        Assert.Contains("[text] OP", Seen);
        Tap("石像St01", "0", "1", "1", "2", "クリアドア");

        Assert.Contains("[clear screen] stage 1 cleared", Seen);
        Assert.Equal(1, Pref("ステージ1_クリア"));
        Assert.Equal(1, Pref("ステージ2_解放"));
    }

    [Fact]
    public void WrongArmSequenceLeavesTheDoorShut()
    {
        Start("Stage01");
        Tap("石像St01", "0", "1", "2", "1", "UpClose", "クリアドア");

        Assert.False(BaseGameManager.Instance.IsCleared);
        Assert.DoesNotContain("[clear screen]", Seen);
        Assert.Equal(0, Pref("ステージ1_クリア"));
    }
}
