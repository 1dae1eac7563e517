using UnityEngine;
using Xunit;

public class Stage14Tests : PlayTest
{
    [Fact]
    public void YellowThenRedCrossesTheBeamsForTheBall()
    {
        Start("Stage14");
        var ball = BaseGameManager.Instance.GetBgObj.GetBgObjEvent("中央部屋03", "St14球");
        // Red first, yellow 4 s later: the windows never meet, so no crossing beam and no ball.
        Tap("赤ボタン", "黄ボタン");
        EngineHost.Step(300);
        Assert.False(ball.IsActive);

        Tap("黄ボタン", "赤ボタン");
        Assert.True(ball.IsActive);
        Tap("床絵", "床絵St14/アイテム玉St14", "UpClose", "UpClose", "クリアドア");
        Assert.Contains("[clear screen] stage 14 cleared", Seen);
        Assert.Equal(1, Pref("ステージ14_クリア"));
    }
}
