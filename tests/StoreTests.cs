/*
 * Drives the store screen through UI clicks and checks the saved coins, diamonds, props, owned
 * cars and girls after each deal. Open resets shared save state, brings back one-time items and
 * subscribes OnDeal, so the static deal field records the store's dealSuccess callback. Buy and
 * AssertGuardReleased clear that field before acting and then read it back.
 */
using UnityEngine;
using Xunit;

/// <summary>Store: the list, paying with coins, diamonds or billing, the grants and popups, quick buy and quick payment.</summary>
public class StoreTests
{
    /// <summary>
    /// Grid children are named by item ID, so G + id + "/Buy" reaches that item's buy button.
    /// </summary>
    const string G = "UIStore/Panel/Grid/";
    static UIStore Store => UIManager.GetUI<UIStore>();
    static PackData Pack => Save.GetPackData();
    /// <summary>
    /// Holds the last dealSuccess report; default is (false, 0), so a purchase that never reports
    /// fails the id check in Buy.
    /// </summary>
    static (bool ok, int id) deal;

    static void OnDeal(bool ok, int id) => deal = (ok, id);

    /// <summary>The store open with 5000 coins and 100 diamonds, the one-time items listed and unbought, car 3, 4 and girl 2 not owned.</summary>
    static void Open()
    {
        Play.Home();
        foreach (Transform item in Store.grid.transform)
        {
            // Remove is true only for items already bought, so only those are shown again and
            // counted back into StoreItemNum.
            if (Save.GetStoreData().purchasedNonCosums.Remove(item.name))
            {
                item.gameObject.SetActive(true);
                ArrowManager.StoreItemNum++;
            }
        }
        Play.Drop(Save.GetCarData(), 3, 4);
        Play.Drop(Save.GetGirlData(), 2);
        Pack.CoinCount = 5000;
        Pack.DiamondCount = 100;
        UIChange.instance.ChangeTo("Store");
        Host.Wait(0.1f);
        // Removing first keeps repeated Open calls from registering OnDeal twice.
        Store.dealSuccess -= OnDeal;
        Store.dealSuccess += OnDeal;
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
        // Calling Item_buy directly and getting (false, 2) shows the store still takes a new
        // purchase and reports it.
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
            // CostType indexes the icon array: 1 coins, 2 diamonds, 3 billing; 0 maps to an empty
            // name.
            Play.Shows(p + "Name", s.Name, p + "Description", s.Description, p + "Buy/Price", s.Cost.ToString(),
                p + "Buy/PriceType", new[] { "", "icon_JinBi", "icon_ZuanShi", "icon_RMB" }[s.CostType]);
        }
        int nitro = Pack.CommonProps["1001001"];
        Assert.True(Buy(3));
        // 5000 - 3800 = 1200, so item 3 costs 1200 coins and grants 5 of prop "1001001".
        Assert.Equal(3800, Pack.CoinCount);
        Assert.Equal(nitro + 5, Pack.CommonProps["1001001"]);
        Play.Shows("UISinglePopup/Name", "氮气", "UISinglePopup/Count", "x5");
        // While the grant popup is open, other buy buttons are disabled; closing it with Ok
        // enables them again.
        Assert.False(Play.Enabled(G + "4/Buy"));
        Play.Click("UISinglePopup/Ok");
        Assert.Null(Host.Find("UISinglePopup"));
        Assert.True(Play.Enabled(G + "4/Buy"));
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
        // Play.Paid lets billing items complete, so Buy reports success.
        Play.Paid(() => Assert.True(Buy(id)));
        Assert.Equal(text, Play.Text(popup));
        Assert.Equal((coins, diamonds), (Pack.CoinCount, Pack.DiamondCount));
        Assert.Equal(car > 0, Save.GetCarData().IsOwn(car));
        Assert.Equal(girl > 0, Save.GetGirlData().FindOwn(girl) != null);
        AssertGuardReleased();
        Play.Home();
        UIChange.instance.ChangeTo("Store");
        Host.Wait(0.1f);
        // After reopening, one-time items are gone from the grid and the rest are still listed.
        Assert.Equal(CsvTable<StoreItem>.GetRow(id).IsNonCosum, Host.Find(G + id) == null);
        // Dropping the granted car keeps later tests starting without it.
        Play.Drop(Save.GetCarData(), car);
    }

    [Theory]
    [InlineData(3)]
    [InlineData(8)]
    public void TooLittleMoneyOrUnpaidGrantsNothing(int id)
    {
        Open();
        // 100 coins is below item 3's 1200 price; the assert then checks that no coin, diamond or
        // prop count moved.
        Pack.CoinCount = 100;
        int nitro = Pack.CommonProps["1001001"];
        Assert.False(Buy(id));
        Assert.Equal((100, 100, nitro), (Pack.CoinCount, Pack.DiamondCount, Pack.CommonProps["1001001"]));
        Assert.Null(Host.Find("UISinglePopup"));
        Assert.Null(Host.Find("UIExchange"));
        AssertGuardReleased();
    }

    [Fact]
    public void QuickBuyAndQuickPaymentBuyTheirItem()
    {
        Open();
        Play.Paid(() => Play.Click("UITop/Diamond/Add"));
        // The diamond quick buy adds 60 diamonds: 100 becomes 160.
        Assert.Equal(160, Pack.DiamondCount);
        Play.Home();
        UIManager.GetUI<UIGame>();
        UIQuickPayment quick = UIManager.GetUI<UIQuickPayment>();
        quick.Set(MoneyType.Coin, "daoJu_DanQi", "1200", 3);
        UIChange.instance.ReadyToRace();
        WindowPop.instance.PopIn(quick.gameObject);
        Host.Wait(1.1f);
        // The race clock stays at 00:00 for 1.1 s while the payment popup is open. After Ok it
        // runs again and reaches 00:01.
        Assert.Equal("00:00", Play.Text("UIGame/Time"));
        Play.Click("UIQuickPayment/Ok");
        // Paying the 1200 coin price set above leaves 5000 - 1200 = 3800.
        Assert.Equal(3800, Pack.CoinCount);
        Host.Wait(1.1f);
        Assert.Equal("00:01", Play.Text("UIGame/Time"));
        UIChange.instance.LeaveRace();
        Play.Home();
    }
}
