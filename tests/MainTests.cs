using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Main screen: start, showroom switching, status icon and buttons, banners.</summary>
public class MainTests
{
    const string Grid = "UIMain/Activities/Panel/Grid";

    /// <summary>The main screen shown again on the car at index, only car 1 owned and unlocked.</summary>
    static void Open(int index, bool rewarded = true)
    {
        Play.Start();
        UIManager.GetUI<UILogin>().isRewarded = true;
        Play.Home();
        CarSave cars = Save.GetCarData();
        cars.unlock = new CarUnlock();
        var owned = (Dictionary<int, Own>)typeof(CarSave).GetField("owned", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cars);
        owned.Remove(2);
        owned.Remove(3);
        owned.Remove(4);
        UIBase main = UIManager.GetUIObject("UIMain").GetComponent<UIBase>();
        main.Hide();
        UICarPurchase.lastChoice = index;
        UIManager.GetUI<UILogin>().isRewarded = rewarded;
        main.Show();
        Play.Wait(0.1f);
    }

    static void Shows(int car)
    {
        Assert.Equal(CarSwitch.instance.center.x, Play.Find("Car10" + car + "(Clone)").transform.position.x, 3);
        Assert.Equal(car, UICarPurchase.cars[CarSwitch.instance.curCarIndex]);
    }

    static bool Sound224()
    {
        foreach (AudioSource s in Object.FindObjectsOfType<AudioSource>())
        {
            if (s.clip.name == "224" && s.isPlaying)
            {
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void StartShowsCarStatusTopBarBannersAndLoginReward()
    {
        Open(0, false);
        Shows(1);
        Assert.Equal("IconYongYou", Play.Sprite("UIMain/Status"));
        Assert.NotNull(Play.Find("UITop/Main/Btn_Settings"));
        Assert.Null(Play.Find("UITop/Normal"));
        Assert.Null(Play.Find("UIMain/Ach/Badge"));
        Assert.NotNull(Play.Find("UILogin/Get"));
        Assert.NotNull(Play.Find(Grid + "/banner_Coin"));
        foreach (Transform banner in Play.Find(Grid).transform)
        {
            Assert.Equal(banner.name, banner.GetComponent<UISprite>().spriteName);
        }
        Play.Click("UILogin/Close");
    }

    [Fact]
    public void ArrowsSlideNextCarAndRobotFormLoops()
    {
        Open(1);
        Play.Click("Arrows/Left");
        Play.Wait(1.2f);
        Shows(1);
        Assert.Null(Play.Find("Car102(Clone)"));
        Transform cam = Camera.main.transform;
        Resources.Load<AudioClip>("Audio/224").length = 2f;
        AudioManager.Instance.StopAll();
        Play.Wait(2.1f);
        Assert.NotNull(Play.Find("Car101(Clone)/Robot201(Clone)/body"));
        Assert.Null(Play.Find("Car101(Clone)/Mesh"));
        Assert.True(Sound224());
        Assert.Equal(RobotZoom.instance.main.pos, cam.position);
        Play.Wait(0.6f);
        Assert.Equal(Vector3.one * 0.56f, Play.Find("Robot201(Clone)").transform.localScale);
        AudioManager.Instance.StopAll();
        Play.Wait(5f);
        Assert.True(Sound224());
        Assert.NotNull(Play.Find("Car101(Clone)/Mesh"));
        Assert.Null(Play.Find("Robot201(Clone)"));
        Assert.NotEqual(RobotZoom.instance.main.pos, cam.position);
    }

    [Fact]
    public void ArrowsWrapAroundBothWaysOneSwitchPerFrame()
    {
        Open(0);
        GameObject left = Play.Find("Arrows/Left");
        left.SendMessage("OnClick");
        left.SendMessage("OnClick");
        Play.Wait(1.2f);
        Shows(4);
        Assert.Equal("IconKeGou", Play.Sprite("UIMain/Status"));
        Play.Click("Arrows/Right");
        Play.Wait(1.2f);
        Shows(1);
    }

    [Fact]
    public void StatusIconTellsLockedOwnedOrBuyable()
    {
        Open(2);
        Assert.Equal("IconWeiJieSuo", Play.Sprite("UIMain/Status"));
        Open(1);
        Assert.Equal("IconKeGou", Play.Sprite("UIMain/Status"));
        Open(0);
        Assert.Equal("IconYongYou", Play.Sprite("UIMain/Status"));
    }

    [Fact]
    public void LockedCarWithoutConditionUnlocksOnSight()
    {
        Open(2);
        Assert.False(Save.GetCarData().unlock.Check(3));
        Open(0);
        Assert.False(Save.GetCarData().unlock.Check(2));
        Play.Click("Arrows/Right");
        Play.Wait(1.2f);
        Assert.True(Save.GetCarData().unlock.Check(2));
        Play.Click("Arrows/Left");
        Play.Wait(1.2f);
    }

    [Fact]
    public void StatusIconAndButtonsOpenTheirScreens()
    {
        Open(2);
        Play.Click("UIMain/Status");
        Assert.Equal("通过第3关解锁", Play.Text("UINotify/Label"));
        Open(1);
        CsvTable<FuncLock>.GetRow(1).IsOpen = false;
        Play.Click("UIMain/Status");
        CsvTable<FuncLock>.GetRow(1).IsOpen = true;
        Assert.Equal("未解锁买车功能!", Play.Text("UINotify/Label"));
        Play.Click("UIMain/Status");
        Assert.True(UIManager.GetUI<UICarPurchase>().InShowing());
        string[] buttons = { "CarPurchase", "Upgrade", "Girl", "Store", "Chapters" };
        string[] screens = { "UICarPurchase", "UICarUpgrade", "UIGirl", "UIStore", "UIChapters" };
        for (int i = 0; i < buttons.Length; i++)
        {
            Open(0);
            Play.Click("UIMain/" + buttons[i]);
            Assert.NotNull(Play.Find("UI Root/" + screens[i]));
            Assert.Null(Play.Find("UI Root/UIMain"));
        }
        Open(0);
        Play.Click("UIMain/Login");
        Assert.NotNull(Play.Find("UILogin"));
        Play.Click("UILogin/Close");
        Play.Click("UIMain/Ach");
        Assert.NotNull(Play.Find("UI Root/AchUIMgr"));
        UIManager.GetUI<AchUIMgr>().Hide();
    }

    [Fact]
    public void BannersRollAndBoughtOneTimeBannerLeaves()
    {
        Open(0);
        GameObject panel = Play.Find("Activities/Panel");
        float y = panel.transform.localPosition.y;
        for (int i = 0; i < 250 && (panel.transform.localPosition.y == y || panel.GetComponent<SpringPanel>().enabled); i++)
        {
            Play.Wait(0.02f);
        }
        y = panel.transform.localPosition.y;
        Play.Wait(2.5f);
        Assert.Equal(y, panel.transform.localPosition.y);
        Play.Wait(1.5f);
        Assert.Equal(y + 100, panel.transform.localPosition.y);
        Save.GetPackData().CoinCount = 5000;
        Play.Click(Grid + "/banner_Girl1");
        Assert.Equal(3000, Save.GetPackData().CoinCount);
        Play.Wait(4f);
        Assert.Null(Play.Find(Grid + "/banner_Girl1"));
    }

    [Fact]
    public void BannerLeavesAfterPurchaseInStore()
    {
        Open(0);
        Save.GetStoreData().purchasedNonCosums.Remove("7");
        Save.GetPackData().DiamondCount = 100;
        UIManager.GetUI<UIStore>().Item_buy(7);
        Assert.Equal(50, Save.GetPackData().DiamondCount);
        Assert.Null(Play.Find(Grid + "/banner_Pack"));
        Assert.NotNull(Play.Find(Grid + "/banner_Coin"));
    }
}
