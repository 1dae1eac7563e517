/*
 * Plays Stage02's ornament puzzle across two rooms. Collecting the three ornaments, moving between
 * rooms under the fade and putting them on the base in order clears the stage and opens stage 3.
 * The second test starts with one ornament carried over from saved progress, whose flag is removed
 * when the stage starts.
 */
using UnityEngine;
using Xunit;

public class Stage02Tests : PlayTest
{
    [Fact]
    public void OrnamentsPutOneTwoThreeLowerThePillarAndOpenTheDoor()
    {
        Start("Stage02");
        Tap("アイテム土器01", "UpClose", "アイテム土器03", "UpClose");

        // The back arrow swaps the room only while the fade covers the screen, with map and view.
        var bg = BaseGameManager.Instance.GetBgObj;
        var map = BaseGameManager.Instance.GetUIManager.GetMap;
        Assert.Equal(1, map.GetNowSlot);
        Host.Find("BackArrow").SendMessage("OnClick");
        // Up to 120 frames are stepped while the old room remains. The map slot must stay at 1
        // until the room itself changes.
        for (int frame = 0; frame < 120 && bg.GetBgName == "単独部屋02の単独部屋02"; frame++)
        {
            Assert.Equal(1, map.GetNowSlot);
            EngineHost.Step();
        }
        Assert.Equal("単独部屋01の単独部屋01", bg.GetBgName);
        // The room is swapped while the fade is fully opaque, at alpha 1.
        Assert.Equal(1f, CameraFade.Alpha);
        Assert.Equal(0, map.GetNowSlot);
        Host.Settle();
        Assert.Null(Host.Find("BackArrow"));

        Tap("アイテム土器02", "UpClose", "部屋02へ");
        Assert.Equal("単独部屋02の単独部屋02", bg.GetBgName);
        Assert.Equal(1, map.GetNowSlot);
        Tap("柱St02", "台座", "台座", "台座", "クリアドア");

        Assert.Contains("[clear screen] stage 2 cleared", Seen);
        Assert.Equal(1, Pref("ステージ2_クリア"));
        Assert.Equal(1, Pref("ステージ3_解放"));
    }

    [Fact]
    public void CarriedOrnamentPutOutOfOrderLeavesThePillarUntilPutAgain()
    {
        PlayerPrefs.SetInt("アイテム土器取得", 1);
        PlayerPrefs.Save();
        Start("Stage02");
        Assert.Contains("土器02St02", BaseGameManager.Instance.GetItem.Items);
        Assert.False(PlayerPrefs.HasKey("アイテム土器取得"));

        Tap("アイテム土器03", "UpClose", "柱St02", "台座", "台座", "UpClose", "アイテム土器01", "UpClose", "柱St02", "台座");
        Assert.Null(Host.Find("柱正解後"));
        Assert.False(BaseGameManager.Instance.IsCleared);

        // After this tap all three ornaments are back in the item box, and the three taps that
        // follow clear the stage.
        Tap("台座");
        Assert.Equal(3, BaseGameManager.Instance.GetItem.Items.Count);
        Tap("台座", "台座", "台座");
        Assert.True(BaseGameManager.Instance.IsCleared);
    }
}
