/*
 * Opens the pre-race screen from a fixed save: a chosen girl, a coin count, 3 of prop "1001002",
 * and car 1 selected at level 2. The tests then check its texts, prop purchase, girl bonus and the
 * PlayerInfo values a race starts with. Race presses Game, checks that both menus are gone and the
 * level's race scene is loaded, then leaves the race. A girl of -1 shows no head.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Pre-race screen: level texts, props, girl head and bonus, car use and race start.</summary>
public class ReadyTests
{
    /// <summary>
    /// Path prefix of the second prop slot on the ready screen.
    /// </summary>
    const string Prop = "UIReady/Props/Center/Prop2/";

    static void Open(int girl, int coins)
    {
        Play.Home();
        UIChange.DirectShow("Main", false);
        Save.GetGirlData().selected = girl;
        // Clears girl enhancements left over from earlier tests.
        PlayerInfo.girlEnhance = null;
        Save.GetPackData().CoinCount = coins;
        Save.GetPackData().CommonProps["1001002"] = 3;
        Save.GetCarData().selected = 1;
        Save.GetCarData().FindOwn(1).lv = 2;
        UIChange.instance.ChangeTo("Ready");
        Host.Wait(0.1f);
    }

    static void Race()
    {
        Play.Click("UIReady/Game");
        Assert.Null(Host.Find("UIReady"));
        Assert.Null(Host.Find("UITop"));
        Assert.Equal("Race" + RaceLevel.instance.id, Application.loadedLevelName);
        UIChange.instance.LeaveRace();
        Host.Wait(0.1f);
    }

    [Fact]
    public void ShowsLevelAndPropsBuysPropAndStartsRace()
    {
        Open(-1, 1000);
        ChapterLevel level = CsvTable<ChapterLevel>.GetRow(RaceLevel.instance.id);
        Play.Shows("UIReady/Level", level.Seq, "UIReady/Goal", level.Goal, Prop + "Prop/Icon/Name", "护盾",
            Prop + "Prop/Icon/Count", "x2", Prop + "Buy/CostType/Cost", "500");
        Assert.Null(Host.Find("GirlHeadPart/Head"));
        Play.Shows("UIReady/Car", "疾风:", "UIReady/Speed", "190");
        // The slot sells 2 for 500 coins: the owned 3 becomes 5 and 1000 coins become 500.
        Play.Click(Prop + "Buy");
        Assert.Equal("5", Play.Text(Prop + "Have/Value"));
        Assert.Equal(500, Save.GetPackData().CoinCount);
        Race();
        Assert.Equal(1, Save.GetCarData().selected);
        // Car 1 at level 2 with robot 201 gives these race values, the same speed of 190 that the
        // screen shows.
        Assert.Equal(new[] { 101, 201, 10, 190, 64, 53 }, new[] { PlayerInfo.carModelId, PlayerInfo.carTransormID,
            PlayerInfo.atk, PlayerInfo.maxSpeed, PlayerInfo.acc, PlayerInfo.cornerSpeed });
        Play.Click("UIReady/Upgrade");
        Assert.NotNull(Host.Find("UICarUpgrade"));
    }

    [Fact]
    public void PropPurchaseFailsWithTooFewCoins()
    {
        // 100 coins is less than the 500 cost, so neither the count nor the coins change.
        Open(-1, 100);
        Play.Click(Prop + "Buy");
        Assert.Equal("3", Play.Text(Prop + "Have/Value"));
        Assert.Equal(100, Save.GetPackData().CoinCount);
    }

    [Fact]
    public void GirlShowsAddsSpeedAndRaceBonusAndOpensGirlScreen()
    {
        Save.GetGirlData().Own(1);
        Open(1, 0);
        // Girl 1 shows her head and coin bonus text and adds 5 to the speed: 190 becomes 195.
        Play.Shows("GirlHeadPart/Head", "girl_Head1", "GirlHeadPart/Head/P3", "金币收益+10%", "UIReady/Speed", "195");
        Race();
        Assert.Equal(10f, GirlDispose.Instance.girlAtbs.CoinAdd);
        Play.Click("UIReady/GirlHeadPart");
        Assert.NotNull(Host.Find("UI Root/UIGirl"));
        // Selection reset so later tests start with no girl.
        Save.GetGirlData().selected = -1;
    }

    [Fact]
    public void UseCarNotOwnedTakesEnhanceCountAndUnknownSetsNothing()
    {
        Scene.Build();
        // Car 4 is dropped from the owned set before use.
        Play.Drop(Save.GetCarData(), 4);
        UIReady ready = UIManager.GetUI<UIReady>();
        foreach (int car in new[] { 4, 999 })
        {
            // Using the unowned car 4 and then the unknown 999 leaves the same values, so 999
            // changes nothing set by car 4.
            ready.UseCar(car, false);
            Assert.Equal(new[] { 104, 25, 268, 100, 86 }, new[] { PlayerInfo.carModelId, PlayerInfo.atk,
                PlayerInfo.maxSpeed, PlayerInfo.acc, PlayerInfo.cornerSpeed });
        }
    }

    [Fact]
    public void GirlInvProbIsScaledDownAndTruncated()
    {
        // Enhance 16 with value 250 comes out as InvProb 2, scaled down and truncated.
        PlayerInfo.girlEnhance = new Dictionary<int, EnhanceField> { { 16, new EnhanceField { values = new[] { 250f } } } };
        GirlDispose.Instance.Init();
        Assert.Equal(2, GirlDispose.Instance.girlAtbs.InvProb);
        PlayerInfo.girlEnhance = null;
    }
}
