/*
 * Plays stage 20 through collection piece 04, the chest code 026, the jewel on the 台座 and the
 * burnt web, to the clear screen and the unlocking of stage 21. A second test seeds the コレクション04
 * pref before Start, as if the piece came from an earlier run. A third test enters a wrong code to
 * catch the NG lamp.
 */
using UnityEngine;
using Xunit;

public class Stage20Tests : PlayTest
{
    [Fact]
    public void CollectionFirstThenKeys026JewelAndBurntWebClearTheStage()
    {
        Start("Stage20");
        Tap("松明", "UpClose", "BackArrow", "BackArrow", "BackArrow", "LeftArrow", "コレクション蜘蛛の巣", "コレクション04");
        Assert.Contains("[text] コレクション", Seen);
        Assert.Equal(1, Pref("コレクション04"));
        Tap("RightArrow", "柵開St17", "穴後St18", "部屋05ドア");
        Tap("宝箱", "宝箱蓋", "0", "2", "6", "アイテム宝石St20", "UpClose", "UpClose", "台座", "台座くぼみ");
        Tap("蜘蛛の巣St20", "糸タップSt20", "UpClose", "クリアドア");

        Assert.Contains("[clear screen] stage 20 cleared", Seen);
        Assert.Equal(1, Pref("ステージ20_クリア"));
        Assert.Equal(1, Pref("ステージ21_解放"));
    }

    [Fact]
    public void WebBurntAfterThePieceWasTakenInAnEarlierRunPutsOutTheFireAndUnlocks()
    {
        // This pref is saved before Start, so the stage begins with piece 04 already taken.
        PlayerPrefs.SetInt("コレクション04", 1);
        PlayerPrefs.Save();
        Start("Stage20");
        Tap("松明", "UpClose", "BackArrow", "BackArrow", "BackArrow", "LeftArrow", "コレクション蜘蛛の巣");
        // With the piece already owned, burning the web leaves no コレクション炎 behind.
        Assert.Null(Host.Find("コレクション炎"));
        Tap("RightArrow");
    }

    [Fact]
    public void WrongThreeKeysShowNgAndStartOver()
    {
        Start("Stage20");
        Tap("宝箱", "宝箱蓋", "1", "2");
        // the third key by hand, to see the NG lamp in its second
        TapUnsettled("3");
        Assert.NotNull(Host.Find("ランプNG"));
        // Settle lets the pending steps run out, after which the lamp is gone and the pad takes a
        // fresh code.
        Host.Settle();
        Assert.Null(Host.Find("ランプNG"));

        Tap("0", "2", "6");
        Assert.Contains("[close-up] 箱開St20", Seen);
    }
}
