/*
 * Plays Stage07. At start, Stage06's saved アイテム瓶取得 becomes the pot item and is zeroed. Keypad 1 1
 * 2, the jar and 水瓶右St07 then open the side door, and without them that door leaves the room
 * unchanged.
 */
using UnityEngine;
using Xunit;

public class Stage07Tests : PlayTest
{
    [Fact]
    public void PotFromStage6DrainKeypadJarAndCatThenClearDoor()
    {
        PlayerPrefs.SetInt("アイテム瓶取得", 1);
        PlayerPrefs.Save();
        Start("Stage07");
        Assert.Equal(0, Pref("アイテム瓶取得"));
        Assert.Contains("[item got] アイテムポッドSt07", Seen);
        Tap("LeftArrow", "下水", "テンキー", "ボタン1", "ボタン1", "ボタン2");
        Assert.Contains("[text] 入力画面_正解", Seen);

        Tap("水瓶", "RightArrow", "水瓶右St07", "右部屋01への扉", "クリアドア");
        Assert.Contains("[clear screen] stage 7 cleared", Seen);
        Assert.Equal(1, Pref("ステージ7_クリア"));
    }

    [Fact]
    public void SideDoorStaysShutUntilTheCatGoesUp()
    {
        Start("Stage07");
        Tap("右部屋01への扉");

        Assert.Equal("部屋01の中央部屋01", BaseGameManager.Instance.GetBgObj.GetBgName);
    }
}
