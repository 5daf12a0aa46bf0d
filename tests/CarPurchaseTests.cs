using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Car purchase: what each car shows, buying with coins or through the store, the car kept on return.</summary>
public class CarPurchaseTests
{
    const string D = "UICarPurchase/UICarDetail/", S = "UICarPurchase/Sell/";
    static CarSave Cars => Save.GetCarData();

    static void Open(int car)
    {
        Play.Home();
        UIChange.instance.ChangeTo("CarPurchase");
        Play.Wait(0.1f);
        for (int i = 0; i < 4 && UICarPurchase.cars[CarSwitch.instance.curCarIndex] != car; i++)
        {
            Play.Click("Arrows/Right");
            Play.Wait(1.5f);
        }
    }

    static void Drop(object o, string field, int id)
    {
        object c = o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        c.GetType().GetMethod("Remove", new[] { typeof(int) }).Invoke(c, new object[] { id });
    }

    [Fact]
    public void ShowsCarsAndBuysWithCoins()
    {
        Drop(Cars, "owned", 2);
        Drop(Cars.unlock, "unlocked", 3);
        Cars.FindOwn(1).lv = 5;
        Open(1);
        Assert.Equal("疾风", Play.Text(D + "Title"));
        Assert.Equal("跑车", Play.Text(D + "Type"));
        Assert.Equal("1.2吨", Play.Text(D + "Weight"));
        Assert.Equal("carLevel_1", Play.Sprite(D + "Level"));
        Assert.Equal("入门跑车,可变形为机器人。", Play.Text("UICarIntro/Info"));
        Assert.Equal("5", Play.Text(S + "Lv"));
        Assert.Equal("220", Play.Text(S + "Speed/Cur"));
        Assert.Null(Play.Find(S + "Speed/Increment"));
        Assert.Equal("您已经购买了该车辆", Play.Text(S + "Info"));
        Assert.Null(Play.Find(S + "Buy"));
        Cars.FindOwn(1).lv = 1;

        Play.Click("Arrows/Right");
        Play.Wait(0.1f);
        Assert.True(Play.Find("UICarIntro").transform.localPosition.x < 0);
        Play.Wait(1.5f);
        Assert.Equal(0, Play.Find("UICarIntro").transform.localPosition.x);
        Assert.Equal("雷霆", Play.Text(D + "Title"));
        Assert.Equal("1", Play.Text(S + "Lv"));
        Assert.Equal("5", Play.Text(S + "MaxLv"));
        Assert.Equal("195", Play.Text(S + "Speed/Cur"));
        Assert.Equal("235", Play.Text(S + "Speed/Max"));
        Assert.NotNull(Play.Find(S + "Speed/Increment"));
        Assert.Equal("3000", Play.Text(S + "Cost/Count"));
        Assert.Equal("icon_JinBi", Play.Sprite(S + "Cost/Icon"));
        Save.GetPackData().CoinCount = 5000;
        Play.Click(S + "Buy");
        Assert.Equal(2000, Save.GetPackData().CoinCount);
        Assert.True(Cars.IsOwn(2));
        Assert.Equal("您已经购买了该车辆", Play.Text(S + "Info"));
        Assert.Null(Play.Find(S + "Buy"));
        Assert.Equal("恭喜获得新车:雷霆!", Play.Text("UINotify/Label"));

        Play.Click("Arrows/Right");
        Play.Wait(1.5f);
        Assert.Equal("通过第3关解锁", Play.Text(S + "Info"));
        Assert.Null(Play.Find(S + "Buy"));
    }

    [Fact]
    public void TooFewCoinsBuysNothing()
    {
        Drop(Cars, "owned", 2);
        Save.GetPackData().CoinCount = 2999;
        Open(2);
        Play.Click(S + "Buy");
        Assert.Equal(2999, Save.GetPackData().CoinCount);
        Assert.False(Cars.IsOwn(2));
        Assert.NotNull(Play.Find(S + "Buy"));
    }

    [Fact]
    public void InAppCarIsBoughtThroughTheStoreOnlyWhenPaid()
    {
        Drop(Cars, "owned", 4);
        Open(4);
        Assert.Equal("icon_RMB", Play.Sprite(S + "Cost/Icon"));
        Play.Click(S + "Buy");
        Assert.False(Cars.IsOwn(4));
        Assert.NotNull(Play.Find(S + "Buy"));
        Billing.BillingService.answerPaid = true;
        try
        {
            Play.Click(S + "Buy");
        }
        finally
        {
            Billing.BillingService.answerPaid = false;
        }
        Assert.True(Cars.IsOwn(4));
        Assert.Equal("您已经购买了该车辆", Play.Text(S + "Info"));
    }

    [Fact]
    public void ComingBackFromUpgradeShowsTheSameCar()
    {
        Open(3);
        Play.Click("GoToCarUpgrade");
        Assert.NotNull(Play.Find("UICarUpgrade"));
        Play.Click("Normal/Btn_Back");
        Play.Wait(0.1f);
        Assert.Equal("暗影", Play.Text(D + "Title"));
    }
}
