using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Store: the list, paying with coins, diamonds or billing, the grants and popups, quick buy and quick payment.</summary>
public class StoreTests
{
    const string G = "UIStore/Panel/Grid/";
    static UIStore Store => UIManager.GetUI<UIStore>();
    static PackData Pack => Save.GetPackData();
    static (bool ok, int id) deal;

    static void OnDeal(bool ok, int id) => deal = (ok, id);

    /// <summary>The store open with 5000 coins and 100 diamonds, the one-time items listed and unbought, car 3, 4 and girl 2 not owned.</summary>
    static void Open()
    {
        Play.Home();
        foreach (Transform item in Store.grid.transform)
        {
            if (Save.GetStoreData().purchasedNonCosums.Remove(item.name))
            {
                item.gameObject.SetActive(true);
                ArrowManager.StoreItemNum++;
            }
        }
        Drop(Save.GetCarData(), 3);
        Drop(Save.GetCarData(), 4);
        Drop(Save.GetGirlData(), 2);
        Pack.CoinCount = 5000;
        Pack.DiamondCount = 100;
        UIChange.instance.ChangeTo("Store");
        Play.Wait(0.1f);
        Store.dealSuccess -= OnDeal;
        Store.dealSuccess += OnDeal;
    }

    static void Drop(object save, int id)
    {
        object owned = save.GetType().GetField("owned", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(save);
        owned.GetType().GetMethod("Remove", new[] { typeof(int) }).Invoke(owned, new object[] { id });
    }

    static bool Buy(int id)
    {
        deal = default;
        Play.Click(G + id + "/Buy");
        Assert.Equal(id, deal.id);
        return deal.ok;
    }

    /// <summary>A new purchase still starts (RMB item 2, unpaid: nothing changes).</summary>
    static void AssertGuardReleased()
    {
        deal = default;
        Store.Item_buy(2);
        Assert.Equal((false, 2), deal);
    }

    [Fact]
    public void ListsItemsAndBuysWithCoinsWhilePopupTakesFocus()
    {
        Open();
        foreach (StoreItem s in StoreSystem.analysis.stores)
        {
            string p = G + s.ID + "/";
            Assert.Equal(s.Name, Play.Text(p + "Name"));
            Assert.Equal(s.Description, Play.Text(p + "Description"));
            Assert.Equal(s.Cost.ToString(), Play.Text(p + "Buy/Price"));
            Assert.Equal(new[] { "", "icon_JinBi", "icon_ZuanShi", "icon_RMB" }[s.CostType], Play.Sprite(p + "Buy/PriceType"));
        }
        int nitro = Pack.CommonProps["1001001"];
        Assert.True(Buy(3));
        Assert.Equal(3800, Pack.CoinCount);
        Assert.Equal(nitro + 5, Pack.CommonProps["1001001"]);
        Assert.Equal("氮气", Play.Text("UISinglePopup/Name"));
        Assert.Equal("x5", Play.Text("UISinglePopup/Count"));
        Assert.False(Play.Find(G + "4/Buy").GetComponent<Collider>().enabled);
        Play.Click("UISinglePopup/Ok");
        Assert.Null(Play.Find("UISinglePopup"));
        Assert.True(Play.Find(G + "4/Buy").GetComponent<Collider>().enabled);
        AssertGuardReleased();
    }

    [Theory]
    [InlineData(1, "UIExchange/Count", "+1000", 6000, 90, 0, 0)]
    [InlineData(6, "UISinglePopup/Name", "小红", 5000, 100, 0, 2)]
    [InlineData(7, "Item0/Name", "暗影", 6000, 50, 3, 0)]
    [InlineData(9, "UISinglePopup/Name", "烈焰", 5000, 100, 4, 0)]
    public void GrantsEachKindWithItsPopupAndHidesOneTimeItems(int id, string popup, string text, int coins, int diamonds, int car, int girl)
    {
        Open();
        Billing.BillingService.answerPaid = CsvTable<StoreItem>.GetRow(id).CostType == (int)MoneyType.RMB;
        try
        {
            Assert.True(Buy(id));
        }
        finally
        {
            Billing.BillingService.answerPaid = false;
        }
        Assert.Equal(text, Play.Text(popup));
        Assert.Equal((coins, diamonds), (Pack.CoinCount, Pack.DiamondCount));
        Assert.Equal(car > 0, Save.GetCarData().IsOwn(car));
        Assert.Equal(girl > 0, Save.GetGirlData().FindOwn(girl) != null);
        AssertGuardReleased();
        Play.Home();
        UIChange.instance.ChangeTo("Store");
        Play.Wait(0.1f);
        Assert.Equal(CsvTable<StoreItem>.GetRow(id).IsNonCosum, Play.Find(G + id) == null);
        Drop(Save.GetCarData(), car);
    }

    [Theory]
    [InlineData(3)]
    [InlineData(8)]
    public void TooLittleMoneyOrUnpaidGrantsNothing(int id)
    {
        Open();
        Pack.CoinCount = 100;
        int nitro = Pack.CommonProps["1001001"];
        Assert.False(Buy(id));
        Assert.Equal((100, 100, nitro), (Pack.CoinCount, Pack.DiamondCount, Pack.CommonProps["1001001"]));
        Assert.Null(Play.Find("UISinglePopup"));
        Assert.Null(Play.Find("UIExchange"));
        AssertGuardReleased();
    }

    [Fact]
    public void QuickBuyAndQuickPaymentBuyTheirItem()
    {
        Open();
        Billing.BillingService.answerPaid = true;
        try
        {
            Play.Click("UITop/Diamond/Add");
        }
        finally
        {
            Billing.BillingService.answerPaid = false;
        }
        Assert.Equal(160, Pack.DiamondCount);
        Play.Home();
        UIManager.GetUI<UIGame>();
        UIQuickPayment quick = UIManager.GetUI<UIQuickPayment>();
        quick.Set(MoneyType.Coin, "daoJu_DanQi", "1200", 3);
        UIChange.instance.ReadyToRace();
        WindowPop.instance.PopIn(quick.gameObject);
        Play.Wait(1.1f);
        Assert.Equal("00:00", Play.Text("UIGame/Time"));
        Play.Click("UIQuickPayment/Ok");
        Assert.Equal(3800, Pack.CoinCount);
        Play.Wait(1.1f);
        Assert.Equal("00:01", Play.Text("UIGame/Time"));
        UIChange.instance.LeaveRace();
        Play.Home();
    }
}
