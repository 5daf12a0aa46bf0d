/*
 * Drives the main screen in the shared scene and checks what it shows after clicks and timed
 * waits. Open rebuilds the scene and returns home. It then replaces the car unlock record and
 * drops cars 2, 3 and 4 from the owned set, and hides and reshows the main screen so the car index
 * and login-reward flag set in between are read on that show. Uncached builds on Open and takes
 * car 2 out of CarSwitch's private loadedCars, so the next switch to car 2 must load its model
 * again. The wait lengths are chosen to land before or after the slide, robot form and banner roll
 * animations.
 */
using UnityEngine;
using Xunit;

/// <summary>Main screen: start, showroom switching, status icon and buttons, banners.</summary>
public class MainTests
{
    /// <summary>
    /// Banners are found beneath this grid by their names, such as banner_Coin or banner_Girl1.
    /// </summary>
    const string Grid = "UIMain/Activities/Panel/Grid";

    /// <summary>The main screen shown again on the car at index, only car 1 owned and unlocked.</summary>
    static void Open(int index, bool rewarded = true)
    {
        Scene.Build();
        // Held true while Home runs, so the login popup stays shut until the show below. That
        // popup appears when the flag is false, as the start test checks. The caller's value is
        // applied only while main is hidden.
        UIManager.GetUI<UILogin>().isRewarded = true;
        Play.Home();
        // A fresh unlock record together with the drop below leaves car 1 as the only owned car at
        // the start of every test.
        Save.GetCarData().unlock = new CarUnlock();
        Play.Drop(Save.GetCarData(), 2, 3, 4);
        UIBase main = UIManager.GetUIObject("UIMain").GetComponent<UIBase>();
        // Hide then Show runs the show path again, so it reads lastChoice and isRewarded as set
        // between them. The index points into UICarPurchase.cars, and Open(99) ends on car 4, as
        // the wrap test checks.
        main.Hide();
        UICarPurchase.lastChoice = index;
        UIManager.GetUI<UILogin>().isRewarded = rewarded;
        main.Show();
        // A short wait lets the shown screen spawn its car clone.
        Host.Wait(0.1f);
    }

    /// <summary>The main screen on car 1, car 2's model to be loaded again on its next switch.</summary>
    static void Uncached()
    {
        Open(0);
        // Removes 2 from the switcher's private loadedCars. A switch to car 2 then has to load its
        // model, which lets tests act while that load is still running.
        Play.Private(CarSwitch.instance, "loadedCars").Remove(2);
    }

    /// <summary>
    /// The clone name is built from the car number, so car 2 gives "Car102(Clone)". Both its x
    /// position at the centre (3 decimals) and the switcher's current index must agree on that car.
    /// </summary>
    static void Shows(int car)
    {
        Assert.Equal(CarSwitch.instance.center.x, Host.Find("Car10" + car + "(Clone)").transform.position.x, 3);
        Assert.Equal(car, UICarPurchase.cars[CarSwitch.instance.curCarIndex]);
    }

    [Fact]
    public void StartShowsCarStatusTopBarBannersAndLoginReward()
    {
        // Opening with rewarded false keeps the login reward popup and its Get button up for the
        // check below.
        Open(0, false);
        Shows(1);
        Assert.Equal("IconYongYou", Play.Text("UIMain/Status"));
        Assert.NotNull(Host.Find("UITop/Main/Btn_Settings"));
        Assert.Null(Host.Find("UITop/Normal"));
        Assert.Null(Host.Find("UIMain/Ach/Badge"));
        Assert.NotNull(Host.Find("UILogin/Get"));
        Assert.NotNull(Host.Find(Grid + "/banner_Coin"));
        // Each banner's sprite must carry the Img table row name looked up by its imgID.
        foreach (ActivityData banner in Play.Private(Host.Find("UIMain/Activities").GetComponent<UIActivityContainer>(), "datas"))
        {
            Assert.Equal(CsvTable<Img>.GetRow(banner.imgID).Name, banner.pic.GetComponent<UISprite>().spriteName);
        }
        // Closes the popup so it does not linger into later tests.
        Play.Click("UILogin/Close");
    }

    [Fact]
    public void ArrowsSlideNextCarAndRobotFormLoops()
    {
        // Opens on car 2; the left arrow slides back to car 1, and 1.2 s covers the whole slide.
        Open(1);
        Play.Click("Arrows/Left");
        Host.Wait(1.2f);
        Shows(1);
        Assert.Null(Host.Find("Car102(Clone)"));
        Transform cam = Camera.main.transform;
        // Stopping all audio first means a playing "224" can only have started after this point.
        AudioManager.Instance.StopAll();
        // About 2.1 s after the slide, the car's Mesh is replaced by robot 201 and the camera
        // moves to RobotZoom's main position.
        Host.Wait(2.1f);
        Assert.NotNull(Host.Find("Car101(Clone)/Robot201(Clone)/body"));
        Assert.Null(Host.Find("Car101(Clone)/Mesh"));
        Assert.True(Play.Sound("224"));
        Assert.Equal(RobotZoom.instance.main.pos, cam.position);
        Host.Wait(0.6f);
        Assert.Equal(Vector3.one * 0.56f, Host.Find("Robot201(Clone)").transform.localScale);
        AudioManager.Instance.StopAll();
        // Five seconds later the robot form ends: the same clip plays again, the Mesh returns, the
        // robot is gone and the camera has left the zoom position.
        Host.Wait(5f);
        Assert.True(Play.Sound("224"));
        Assert.NotNull(Host.Find("Car101(Clone)/Mesh"));
        Assert.Null(Host.Find("Robot201(Clone)"));
        Assert.NotEqual(RobotZoom.instance.main.pos, cam.position);
    }

    [Fact]
    public void ArrowsWrapAroundOneSwitchPerFrameAndUnlockCarWithoutCondition()
    {
        // An index past the end shows the last car, car 4.
        Open(99);
        Shows(4);
        Open(0);
        Assert.False(Save.GetCarData().unlock.Check(2));
        GameObject left = Host.Find("Arrows/Left");
        // Two clicks sent in the same frame give a single switch: from index 0 the left arrow
        // wraps to the last car, car 4, and not to car 3.
        left.SendMessage("OnClick");
        left.SendMessage("OnClick");
        Host.Wait(1.2f);
        Shows(4);
        Assert.Equal("IconKeGou", Play.Text("UIMain/Status"));
        Play.Click("Arrows/Right");
        Host.Wait(1.2f);
        Shows(1);
        // Moving right onto car 2 unlocks it, although its unlock check was false at the start.
        Play.Click("Arrows/Right");
        Host.Wait(1.2f);
        Assert.True(Save.GetCarData().unlock.Check(2));
    }

    [Fact]
    public void TapWhileLoadingIsIgnoredAndLeavingMidSlideHidesBothCars()
    {
        Uncached();
        // Right starts loading car 2. Left in the same frame is ignored, so after the slide car 2
        // is the one shown.
        Play.Click("Arrows/Right");
        Play.Click("Arrows/Left");
        Host.Wait(1.2f);
        Shows(2);
        Play.Click("Arrows/Left");
        // Leaving 0.4 s into the slide back to car 1 hides the outgoing car 2. Returning then
        // shows only car 1 at the centre.
        Host.Wait(0.4f);
        Play.Click("UIMain/Store");
        Play.Click("Btn_Back");
        Host.Wait(0.1f);
        Assert.Null(Host.Find("Car102(Clone)"));
        Shows(1);
        // One frame after a right switch, the incoming car 2 stands at the left side point, sideL.
        Play.Click("Arrows/Right");
        Host.Frame();
        Assert.Equal(CarSwitch.instance.sideL.x, Host.Find("Car102(Clone)").transform.position.x, 1);
    }

    [Fact]
    public void CarLoadedAfterLeavingIsDroppedAndAskedTwiceIsShownOnce()
    {
        Uncached();
        // Leaving for the store while car 2 is still loading drops it on arrival. After 0.1 s
        // neither car's clone exists.
        Play.Click("Arrows/Right");
        Play.Click("UIMain/Store");
        Host.Wait(0.1f);
        Assert.Null(Host.Find("Car101(Clone)"));
        Assert.Null(Host.Find("Car102(Clone)"));
        Uncached();
        Play.Click("Arrows/Right");
        // With a load of car 2 pending and the purchase screen opened in the same frame, exactly
        // one active Car102 clone may exist, and it must sit at the centre.
        Play.Click("UIMain/CarPurchase");
        Host.Wait(0.1f);
        Assert.Single(Engine.Roots, car => car.name == "Car102(Clone)" && car.activeSelf);
        Shows(2);
    }

    [Fact]
    public void PreloadBeforeAnyCarShowsTheSelectedCarAtTheCentre()
    {
        Open(0);
        // A second switcher from the same prefab gets its centre copied and its side points from
        // UI3D, so Preload has places to put the car.
        CarSwitch fresh = AssetManager.LoadRightNow("UI/CarSwitch", 2).CreateGameObject().GetComponent<CarSwitch>();
        fresh.center = CarSwitch.instance.center;
        UI3D.instance.GetOutsides(out fresh.sideL, out fresh.SideR);
        fresh.Preload();
        Host.Wait(0.1f);
        Transform car = Play.Private(fresh, "cur");
        float x = car.position.x;
        // Everything the extra switcher made is destroyed before the assert, so a failure leaves
        // no stray objects; x was read first.
        Object.Destroy(fresh.gameObject);
        Object.Destroy(car.gameObject);
        Object.Destroy(Play.Private(fresh, "robotTrigger").fx);
        Assert.Equal(fresh.center.x, x, 3);
    }

    [Fact]
    public void StatusIconAndButtonsOpenTheirScreens()
    {
        // Opens on car 3, which is neither owned nor unlocked. Its status click shows a notice
        // tied to level 3.
        Open(2);
        Assert.False(Save.GetCarData().unlock.Check(3));
        Assert.Equal("IconWeiJieSuo", Play.Text("UIMain/Status"));
        Play.Click("UIMain/Status");
        Assert.Equal("通过第3关解锁", Play.Text("UINotify/Label"));
        Open(1);
        // With function lock row 1 closed, the status click shows the locked notice instead. The
        // flag is reopened at once so later steps and tests see it open.
        CsvTable<FuncLock>.GetRow(1).IsOpen = false;
        Play.Click("UIMain/Status");
        CsvTable<FuncLock>.GetRow(1).IsOpen = true;
        Assert.Equal("未解锁买车功能!", Play.Text("UINotify/Label"));
        Play.Click("UIMain/Status");
        Assert.True(UIManager.GetUI<UICarPurchase>().InShowing());
        // Buttons and screens pair up by index. Each click must show its screen and hide UIMain,
        // and Open(0) returns to main before each one.
        string[] buttons = { "CarPurchase", "Upgrade", "Girl", "Store", "Chapters" };
        string[] screens = { "UICarPurchase", "UICarUpgrade", "UIGirl", "UIStore", "UIChapters" };
        for (int i = 0; i < buttons.Length; i++)
        {
            Open(0);
            Play.Click("UIMain/" + buttons[i]);
            Assert.NotNull(Host.Find("UI Root/" + screens[i]));
            Assert.Null(Host.Find("UI Root/UIMain"));
        }
        Open(0);
        Play.Click("UIMain/Login");
        Assert.NotNull(Host.Find("UILogin"));
        Play.Click("UILogin/Close");
        Play.Click("UIMain/Ach");
        Assert.NotNull(Host.Find("UI Root/AchUIMgr"));
        // Hides the achievement screen so it does not stay up for the next test.
        UIManager.GetUI<AchUIMgr>().Hide();
    }

    [Fact]
    public void BannersRollSnapAfterDragAndBoughtOneTimeBannerLeaves()
    {
        Open(0);
        GameObject panel = Host.Find("Activities/Panel");
        float y = panel.transform.localPosition.y;
        // Polls for up to 250 × 0.02 = 5 s until the banner panel has rolled once and its
        // SpringPanel has stopped.
        for (int i = 0; i < 250 && (panel.transform.localPosition.y == y || panel.GetComponent<SpringPanel>().enabled); i++)
        {
            Host.Wait(0.02f);
        }
        y = panel.transform.localPosition.y;
        Host.Wait(2.5f);
        // After settling, the panel holds still for 2.5 s. By 4 s it has rolled one 100-unit step.
        Assert.Equal(y, panel.transform.localPosition.y);
        Host.Wait(1.5f);
        Assert.Equal(y + 100, panel.transform.localPosition.y);
        // A drag of 70 units between press and release snaps to the next full step, y + 200,
        // within 1 s.
        panel.SendMessage("OnPress", true);
        panel.GetComponent<UIScrollView>().MoveRelative(Vector3.up * 70);
        panel.SendMessage("OnPress", false);
        Host.Wait(1);
        Assert.Equal(y + 200, panel.transform.localPosition.y, 1);
        // The Girl1 banner's purchase takes 2000 coins: 5000 falls to 3000. Within 4 s that banner
        // has left the grid.
        Save.GetPackData().CoinCount = 5000;
        Play.Click(Grid + "/banner_Girl1");
        Assert.Equal(3000, Save.GetPackData().CoinCount);
        Host.Wait(4f);
        Assert.Null(Host.Find(Grid + "/banner_Girl1"));
    }

    [Fact]
    public void BannerLeavesAfterPurchaseInStore()
    {
        Open(0);
        // Removes "7" from the bought non-consumables so store item 7 can be bought again.
        Save.GetStoreData().purchasedNonCosums.Remove("7");
        Save.GetPackData().DiamondCount = 100;
        // Item 7 costs 50 diamonds: 100 falls to 50. Its Pack banner leaves at once, while the
        // coin banner stays.
        UIManager.GetUI<UIStore>().Item_buy(7);
        Assert.Equal(50, Save.GetPackData().DiamondCount);
        Assert.Null(Host.Find(Grid + "/banner_Pack"));
        Assert.NotNull(Host.Find(Grid + "/banner_Coin"));
    }
}
