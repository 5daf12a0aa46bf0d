using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Pre-race screen: level texts, props, girl head and bonus, car use and race start.</summary>
public class ReadyTests
{
    const string Prop = "UIReady/Props/Center/Prop2/";

    static void Open(int girl, int coins)
    {
        Play.Home();
        Save.GetGirlData().selected = girl;
        PlayerInfo.girlEnhance = null;
        Save.GetPackData().CoinCount = coins;
        Save.GetPackData().CommonProps["1001002"] = 3;
        Save.GetCarData().selected = 1;
        Save.GetCarData().FindOwn(1).lv = 2;
        UIChange.DirectShow("Ready", false);
        UIChange.instance.ChangeTo("Ready");
        Play.Wait(0.1f);
    }

    static void Race()
    {
        Play.Click("UIReady/Game");
        Assert.Null(Play.Find("UIReady"));
        Assert.Null(Play.Find("UITop"));
        Assert.Equal("Race" + RaceLevel.instance.id, Application.loadedLevelName);
        SceneManager.LevelScene();
        UIChange.instance.LeaveRace();
        Play.Wait(0.1f);
    }

    [Fact]
    public void ShowsLevelAndPropsBuysPropAndStartsRace()
    {
        Open(-1, 1000);
        ChapterLevel level = CsvTable<ChapterLevel>.GetRow(RaceLevel.instance.id);
        Assert.Equal(level.Seq, Play.Text("UIReady/Level"));
        Assert.Equal(level.Goal, Play.Text("UIReady/Goal"));
        Assert.Equal("护盾", Play.Text(Prop + "Prop/Icon/Name"));
        Assert.Equal("x2", Play.Text(Prop + "Prop/Icon/Count"));
        Assert.Equal("500", Play.Text(Prop + "Buy/CostType/Cost"));
        Assert.Null(Play.Find("GirlHeadPart/Head"));
        Assert.Equal("疾风:", Play.Text("UIReady/Car"));
        Assert.Equal("190", Play.Text("UIReady/Speed"));
        Play.Click(Prop + "Buy");
        Assert.Equal("5", Play.Text(Prop + "Have/Value"));
        Assert.Equal(500, Save.GetPackData().CoinCount);
        Race();
        Assert.Equal(1, Save.GetCarData().selected);
        Assert.Equal(new[] { 101, 201, 10, 190, 64, 53 }, new[] { PlayerInfo.carModelId, PlayerInfo.carTransormID,
            PlayerInfo.ack, PlayerInfo.maxSpeed, PlayerInfo.acc, PlayerInfo.cornerSpeed });
        Play.Click("UIReady/Upgrade");
        Assert.NotNull(Play.Find("UICarUpgrade"));
    }

    [Fact]
    public void PropPurchaseFailsWithTooFewCoins()
    {
        Open(-1, 100);
        Play.Click(Prop + "Buy");
        Assert.Equal("3", Play.Text(Prop + "Have/Value"));
        Assert.Equal(100, Save.GetPackData().CoinCount);
    }

    [Fact]
    public void GirlShowsAndAddsSpeedAndRaceBonus()
    {
        Save.GetGirlData().Own(1);
        Open(1, 0);
        Assert.Equal("girl_Head1", Play.Sprite("GirlHeadPart/Head"));
        Assert.Equal("金币收益+10%", Play.Text("GirlHeadPart/Head/P3"));
        Assert.Equal("195", Play.Text("UIReady/Speed"));
        Race();
        Assert.Equal(10f, GirlDispose.Instance.girlAtbs.CoinAdd);
        Save.GetGirlData().selected = -1;
    }

    [Fact]
    public void UseCarNotOwnedTakesEnhanceCount()
    {
        Play.Start();
        ((Dictionary<int, Own>)typeof(CarSave).GetField("owned", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(Save.GetCarData())).Remove(4);
        UIManager.GetUI<UIReady>().UseCar(4, false);
        Assert.Equal(new[] { 104, 25, 268, 100, 86 }, new[] { PlayerInfo.carModelId, PlayerInfo.ack,
            PlayerInfo.maxSpeed, PlayerInfo.acc, PlayerInfo.cornerSpeed });
    }

    [Fact]
    public void UseCarUnknownIsLoggedAndSetsNothing()
    {
        Play.Start();
        UIReady ready = UIManager.GetUI<UIReady>();
        ready.UseCar(1, false);
        int speed = PlayerInfo.maxSpeed;
        TextWriter err = System.Console.Error;
        StringWriter log = new StringWriter();
        System.Console.SetError(log);
        ready.UseCar(999, false);
        System.Console.SetError(err);
        Assert.Contains("can not find car of 999", log.ToString());
        Assert.Equal(101, PlayerInfo.carModelId);
        Assert.Equal(speed, PlayerInfo.maxSpeed);
    }

    [Fact]
    public void GirlDisposeReadsEnhancements()
    {
        EnhanceField Field(float v) => new EnhanceField { values = new[] { v } };
        PlayerInfo.girlEnhance = new Dictionary<int, EnhanceField> { { 16, Field(250) }, { 17, Field(15) } };
        GirlDispose.Instance.Init();
        Assert.Equal(2, GirlDispose.Instance.girlAtbs.InvProb);
        Assert.Equal(15f, GirlDispose.Instance.girlAtbs.CoinAdd);
        PlayerInfo.girlEnhance = null;
    }
}
