/*
 * Drives the car purchase screen through its UI. Each test prepares car data with Play.Drop and
 * opens the screen at a chosen car. It then clicks nodes by path and checks the shown texts, the
 * coin count and car ownership in Save.
 */
using UnityEngine;
using Xunit;

/// <summary>Car purchase: what each car shows, buying with coins or through the store, upgrade and back to the same car.</summary>
public class CarPurchaseTests
{
    /// <summary>
    /// These are path prefixes for the detail panel and the sell panel under UICarPurchase, joined
    /// with child names in the checks.
    /// </summary>
    const string D = "UICarPurchase/UICarDetail/", S = "UICarPurchase/Sell/";
    static CarSave Cars => Save.GetCarData();

    /// <summary>
    /// Goes home, switches to CarPurchase, then clicks the right arrow until UICarPurchase.cars at
    /// the current index is the wanted car. It clicks at most four times and waits 1.5 s after each
    /// for the slide, so if the car is not reached it stays on whatever car is shown.
    /// </summary>
    static void Open(int car)
    {
        Play.Home();
        UIChange.instance.ChangeTo("CarPurchase");
        Host.Wait(0.1f);
        for (int i = 0; i < 4 && UICarPurchase.cars[CarSwitch.instance.curCarIndex] != car; i++)
        {
            Play.Click("Arrows/Right");
            Host.Wait(1.5f);
        }
    }

    [Fact]
    public void ShowsCarsBuysWithCoinsAndGoesToUpgradeAndBack()
    {
        Play.Drop(Cars, 2);
        Play.Drop(Cars.unlock, 3);
        Cars.FindOwn(1).lv = 5;
        Open(1);
        Play.Shows(D + "Title", "疾风", D + "Type", "跑车", D + "Weight", "1.2吨", D + "Level", "carLevel_1",
            "UICarIntro/Info", "入门跑车,可变形为机器人。", S + "Lv", "5", S + "Speed/Cur", "220");
        Assert.Null(Host.Find(S + "Speed/Increment"));
        Assert.Equal("您已经购买了该车辆", Play.Text(S + "Info"));
        Assert.Null(Host.Find(S + "Buy"));
        Cars.FindOwn(1).lv = 1;

        Play.Click("Arrows/Right");
        Host.Wait(0.1f);
        // After 0.1 s of the switch the intro panel has moved left (x < 0). After the remaining
        // 1.5 s it is back at x = 0.
        Assert.True(Host.Find("UICarIntro").transform.localPosition.x < 0);
        Host.Wait(1.5f);
        Assert.Equal(0, Host.Find("UICarIntro").transform.localPosition.x);
        Play.Shows(D + "Title", "雷霆", S + "Lv", "1", S + "MaxLv", "5", S + "Speed/Cur", "195", S + "Speed/Max", "235");
        Assert.NotNull(Host.Find(S + "Speed/Increment"));
        Play.Shows(S + "Cost/Count", "3000", S + "Cost/Icon", "icon_JinBi");
        Save.GetPackData().CoinCount = 5000;
        Play.Click(S + "Buy");
        // 5000 coins less the 3000 price shown for this car leaves 2000.
        Assert.Equal(2000, Save.GetPackData().CoinCount);
        Assert.True(Cars.IsOwn(2));
        Assert.Equal("您已经购买了该车辆", Play.Text(S + "Info"));
        Assert.Null(Host.Find(S + "Buy"));
        Assert.Equal("恭喜获得新车:雷霆!", Play.Text("UINotify/Label"));

        Play.Click("Arrows/Right");
        Host.Wait(1.5f);
        // The next car cannot be bought here: its info names a level to pass and no Buy button is
        // shown.
        Assert.Equal("通过第3关解锁", Play.Text(S + "Info"));
        Assert.Null(Host.Find(S + "Buy"));
        Play.Click("GoToCarUpgrade");
        Assert.NotNull(Host.Find("UICarUpgrade"));
        Play.Click("Normal/Btn_Back");
        Host.Wait(0.1f);
        // After Back from the upgrade screen, the purchase screen still shows the car it was on.
        Assert.Equal("暗影", Play.Text(D + "Title"));
    }

    [Fact]
    public void TooFewCoinsBuysNothing()
    {
        Play.Drop(Cars, 2);
        // 2999 is one coin short of the 3000 price, so the click must leave coins, ownership and
        // the Buy button unchanged.
        Save.GetPackData().CoinCount = 2999;
        Open(2);
        Play.Click(S + "Buy");
        Assert.Equal(2999, Save.GetPackData().CoinCount);
        Assert.False(Cars.IsOwn(2));
        Assert.NotNull(Host.Find(S + "Buy"));
    }

    [Fact]
    public void InAppCarIsBoughtThroughTheStoreOnlyWhenPaid()
    {
        Play.Drop(Cars, 4);
        Open(4);
        // This car is priced with the icon_RMB icon. A plain click leaves it unowned, and only the
        // click run inside Play.Paid makes it owned.
        Assert.Equal("icon_RMB", Play.Text(S + "Cost/Icon"));
        Play.Click(S + "Buy");
        Assert.False(Cars.IsOwn(4));
        Assert.NotNull(Host.Find(S + "Buy"));
        Play.Paid(() => Play.Click(S + "Buy"));
        Assert.True(Cars.IsOwn(4));
        Assert.Equal("您已经购买了该车辆", Play.Text(S + "Info"));
    }
}
