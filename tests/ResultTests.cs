using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Race result, revive and sale popup (jobs 10-12), in a race entered as UIReady's Game does.</summary>
public class ResultTests
{
    static Dictionary<int, EnhanceField> girl;

    static void Race(int level = 1, bool isRace = true, Dictionary<int, EnhanceField> enhance = null)
    {
        Play.Home();
        UIChange.instance.JumpTo("Ready");
        RaceLevel.instance.id = level;
        UILevelDetail.isRace = isRace;
        girl = PlayerInfo.girlEnhance;
        PlayerInfo.girlEnhance = enhance;
        UIChange.instance.ReadyToRace();
        SceneManager.EnterScene(level);
        Play.Wait(0.1f);
    }

    static void Send(string info, float wait = 3)
    {
        Host.Run("send AccountInfo " + info);
        Play.Wait(wait);
    }

    static void Leave()
    {
        Play.Wait(3);
        ResultControl.instance.Finish();
        PlayerInfo.girlEnhance = girl;
        SceneManager.LevelScene();
        Play.Home();
    }

    static UIChest Chest(int seq)
    {
        return Play.Find("Chests").GetComponentsInChildren<UIChest>().First(c => c.seq == seq);
    }

    static void Open(int seq)
    {
        Chest(seq).gameObject.SendMessage("OnClick");
        Host.Frame();
    }

    static void Revive()
    {
        Race();
        ResultControl.instance.ShowRevive("crash", Config.ReviveRmb);
    }

    [Fact]
    public void PassShowsLogoSettlementChestsThenNext()
    {
        Race();
        PackData pack = Save.GetPackData();
        int coins = pack.CoinCount, shields = pack.CommonProps["1001002"];
        Send("threeCups 100 50 1004002:1006001:200 1004003:1001002:1", 1.7f);
        Assert.Equal("logo_Win", Play.Sprite("Logo"));
        Assert.Equal(30, Play.Find("Logo").transform.localPosition.y, 1);
        Play.Wait(1.5f);
        Assert.Equal("100", Play.Text("UISettleSuccess/Coins/Collect"));
        Assert.Equal("150", Play.Text("UISettleSuccess/Coins/Total"));
        Assert.Equal(coins + 150, pack.CoinCount);
        Open(0);
        Open(0);
        Assert.Equal("daoJu_JinBi", Play.Sprite("Bonus/Icon"));
        Assert.Equal("x200", Play.Text("Bonus/Count"));
        Assert.Equal(coins + 350, pack.CoinCount);
        Assert.Null(Play.Find("UISettleSuccess/Btns"));
        Open(1);
        Assert.Equal(shields + 1, pack.CommonProps["1001002"]);
        Play.Click("UISettleSuccess/Btns/Next");
        Assert.NotNull(Play.Find("UIReady"));
        Assert.Equal(2, RaceLevel.instance.id);
        Leave();
    }

    [Fact]
    public void ChestsCountPerResultAndBackUnlocksNext()
    {
        Race();
        int coins = Save.GetPackData().CoinCount;
        Send("oneCup 0 0 1004002:1006001:200");
        Open(0);
        Play.Click("UISettleSuccess/Btns/Back");
        Assert.NotNull(Play.Find("UIChapters"));
        Assert.Null(Play.Find("Levels/Level2/Lock"));
        Race();
        Send("twoCups 0 0 1004002:1006001:300 1004002:1006001:100");
        Open(1);
        Assert.Null(Play.Find("UISettleSuccess/Btns"));
        Open(0);
        Assert.Equal(coins + 600, Save.GetPackData().CoinCount);
        Leave();
    }

    [Fact]
    public void GirlCoinBonusRoundsDown()
    {
        Race(1, true, GirlDataLoader.instance.GetLevel(1, 2).enhances);
        int coins = Save.GetPackData().CoinCount;
        Send("twoCups 110 20");
        Assert.Equal("110(+16)", Play.Text("UISettleSuccess/Coins/Collect"));
        Assert.Equal("146", Play.Text("UISettleSuccess/Coins/Total"));
        Assert.Equal(coins + 146, Save.GetPackData().CoinCount);
        Leave();
    }

    [Fact]
    public void NotPassShowsTrialThenFailSettlementAndGuide()
    {
        Race();
        ResultControl.instance.BeginTrial(new TrialPopupData { title = "T", PropCarID = 4, propID = 1003004, propCount = 1 });
        Send("notPass 80 0", 0.1f);
        Assert.Equal("logo_Lose", Play.Sprite("Logo"));
        Play.Wait(3);
        Assert.Equal("80", Play.Text("UISettleFail/Coins/Collect"));
        Assert.Equal("T", Play.Text("UITrialPopup/Title"));
        Assert.Null(Play.Find("UIFailGuide"));
        Play.Click("UITrialPopup/Close");
        Play.Wait(0.1f);
        Assert.NotNull(Play.Find("UISettleFail/Btns"));
        Play.Click("UIFailGuide/Upgrade");
        Assert.Null(Play.Find("UISettleFail"));
        Assert.NotNull(Play.Find("UICarUpgrade"));
        Leave();
    }

    [Fact]
    public void StoryLevelSkipsToChapters()
    {
        Race(3, false);
        Send("threeCups 0 0", 0.1f);
        Assert.Null(Play.Find("Logo"));
        Assert.NotNull(Play.Find("UIChapters"));
        Assert.Null(Play.Find("Levels/Level4/Lock"));
        Leave();
    }

    [Fact]
    public void ReviveCountsDownAndSkipEndsUnrevived()
    {
        Revive();
        Assert.Equal("10", Play.Text("UIRevive/Cd"));
        Play.Wait(3.1f);
        Assert.Equal("7", Play.Text("UIRevive/Cd"));
        Play.Wait(7);
        Assert.Null(Play.Find("UIRevive"));
        Assert.Equal("logo_Lose", Play.Sprite("Logo"));
        Leave();
        Revive();
        Play.Click("UIRevive/Skip");
        Assert.Null(Play.Find("UIRevive"));
        Assert.Equal("logo_Lose", Play.Sprite("Logo"));
        Leave();
    }

    [Fact]
    public void ReviveGoesOnOnlyWhenPaid()
    {
        Revive();
        Play.Click("UIRevive/Bounce/Revive");
        Assert.Null(Play.Find("UIRevive"));
        Assert.Equal("logo_Lose", Play.Sprite("Logo"));
        Leave();
        Revive();
        Billing.BillingService.answerPaid = true;
        try
        {
            Play.Click("UIRevive/Bounce/Revive");
        }
        finally
        {
            Billing.BillingService.answerPaid = false;
        }
        Assert.Null(Play.Find("UIRevive"));
        Play.Wait(1);
        Assert.Null(Play.Find("Logo"));
        Assert.NotNull(Play.Find("UIGame"));
        UIChange.instance.LeaveRace();
        SceneManager.LevelScene();
        Play.Home();
    }

    [Fact]
    public void SalePopupOnlyForCarNotOwned()
    {
        Play.Home();
        PackData pack = Save.GetPackData();
        pack.DiamondCount = 60;
        ((Dictionary<int, Own>)typeof(CarSave).GetField("owned", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Save.GetCarData())).Remove(3);
        ResultControl.instance.ShowSalePopup(new SalePopupData { pack_car_id = 7, title = "S" });
        Assert.Equal("S", Play.Text("UISalePopup/Back/Title"));
        Assert.Equal("240", Play.Text("UISalePopup/Props/Speed"));
        Play.Click("UISalePopup/Buy");
        Assert.True(Save.GetCarData().IsOwn(3));
        Assert.Equal(10, pack.DiamondCount);
        Play.Home();
        ResultControl.instance.ShowSalePopup(new SalePopupData { pack_car_id = 7 });
        ResultControl.instance.ShowSalePopup(new SalePopupData { pack_car_id = 1 });
        Host.Frame();
        Assert.Null(Play.Find("UISalePopup"));
    }
}
