/*
 * Plays stage 15 through one long item chain to the clear screen and collection piece 03. Before
 * the gears turn, a tap on クリアドア leaves its Animator with no current state. After 歯車の軸 the stage
 * counts as cleared, before the door is tapped again.
 */
using UnityEngine;
using Xunit;

public class Stage15Tests : PlayTest
{
    [Fact]
    public void ItemChainTurnsTheGearsAndOpensTheDoor()
    {
        Start("Stage15");
        // Before the gears turn the door ignores taps.
        Tap("クリアドア");
        var door = BaseGameManager.Instance.GetBgObj.GetBgObjEventComponent<Animator>(Const.soloroom05, "クリアドア");
        // A null CurrentState shows that the earlier tap started no door animation.
        Assert.Null(door.CurrentState);

        Tap("アイテムナイフSt15", "UpClose", "ロープオブジェクトSt15", "アイテム袋St15", "袋の口", "粘土", "UpClose", "UpClose",
            "壁画", "壁絵のくぼみ", "壁絵のくぼみ", "UpClose", "UpClose", "聖火台", "UpClose",
            "箱St15", "錠St15", "錠St15", "箱開St15/アイテムオイルSt15", "UpClose", "UpClose", "歯車", "歯車の軸");
        Assert.True(BaseGameManager.Instance.IsCleared);
        // The collection shows 5 s after the gears start.
        Tap("UpClose", "歯車", "コレクション03", "UpClose", "クリアドア");
        Assert.Equal(1, Pref("コレクション03"));
        Assert.Contains("[clear screen] stage 15 cleared", Seen);
        Assert.Equal(1, Pref("ステージ15_クリア"));
    }
}
