/*
 * Enters a race the way the ready screen's Game does: UseCar on the selected car, the level id,
 * the isRace flag and girl enhancements, then ReadyToRace and EnterScene. Send feeds a result
 * through the typed "send AccountInfo" command. Its text is a result word, collected coins, a
 * second coin amount and optional colon-separated chest entries whose last part is the amount.
 * Chests are found by seq and opened by OnClick plus a frame. Leave finishes the result, clears
 * girl enhancements and returns home, so each test ends where the next begins.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Race result, revive and sale popup (jobs 10-12), in a race entered as UIReady's Game does.</summary>
public class ResultTests
{
    static void Race(int level = 1, bool isRace = true, Dictionary<int, EnhanceField> girl = null)
    {
        Play.Home();
        UIChange.instance.JumpTo("Ready");
        UIManager.GetUI<UIReady>().UseCar(Save.GetCarData().selected, false);
        RaceLevel.instance.id = level;
        UILevelDetail.isRace = isRace;
        PlayerInfo.girlEnhance = girl;
        UIChange.instance.ReadyToRace();
        SceneManager.EnterScene(level);
        Host.Wait(0.1f);
    }

    /// <summary>
    /// Three seconds by default, enough for the settlement screen to appear.
    /// </summary>
    static void Send(string info, float wait = 3)
    {
        Host.Run("send AccountInfo " + info);
        Host.Wait(wait);
    }

    static void Leave()
    {
        // Gives running result animations time before Finish.
        Host.Wait(3);
        ResultControl.instance.Finish();
        PlayerInfo.girlEnhance = null;
        Play.Home();
    }

    static UIChest Chest(int seq)
    {
        return Host.Find("Chests").GetComponentsInChildren<UIChest>().First(c => c.seq == seq);
    }

    static void Open(int seq)
    {
        Chest(seq).gameObject.SendMessage("OnClick");
        Host.Frame();
    }

    static void Revive()
    {
        Race();
        // The revive popup is raised directly with the configured price.
        ResultControl.instance.ShowRevive("crash", Config.ReviveRmb);
    }

    [Fact]
    public void PassShowsLogoSettlementChestsThenNext()
    {
        Race();
        PackData pack = Save.GetPackData();
        int coins = pack.CoinCount, shields = pack.CommonProps["1001002"];
        // Collected 100 plus 50 gives a total of 150. Chest 0 holds 200 coins and chest 1 holds
        // one of prop 1001002.
        Send("threeCups 100 50 1004002:1006001:200 1004003:1001002:1", 1.7f);
        Assert.Equal("logo_Win", Play.Text("Logo"));
        // At 1.7 s the win logo is in place at local y 30.
        Assert.Equal(30, Host.Find("Logo").transform.localPosition.y, 1);
        Host.Wait(1.5f);
        Play.Shows("UISettleSuccess/Coins/Collect", "100", "UISettleSuccess/Coins/Total", "150");
        Assert.Equal(coins + 150, pack.CoinCount);
        Open(0);
        // Clicking the same chest twice pays once: 150 + 200 = 350.
        Open(0);
        Play.Shows("Bonus/Icon", "daoJu_JinBi", "Bonus/Count", "x200", "UISettleSuccess/Coins/Total", "350");
        Assert.Equal(coins + 350, pack.CoinCount);
        // The buttons stay hidden until every chest is open.
        Assert.Null(Host.Find("UISettleSuccess/Btns"));
        Open(1);
        Assert.Equal(shields + 1, pack.CommonProps["1001002"]);
        Play.Click("UISettleSuccess/Btns/Next");
        Assert.NotNull(Host.Find("UIReady"));
        // Next goes to the ready screen with the level advanced from 1 to 2.
        Assert.Equal(2, RaceLevel.instance.id);
        Leave();
    }

    [Fact]
    public void ChestsCountPerResultAndBackUnlocksNext()
    {
        Race();
        int coins = Save.GetPackData().CoinCount;
        // With one chest, opening it is enough to show the buttons.
        Send("oneCup 0 0 1004002:1006001:200");
        Open(0);
        Play.Click("UISettleSuccess/Btns/Back");
        Assert.NotNull(Host.Find("UIChapters"));
        // Back shows chapters with level 2 unlocked, returns to the Menu scene and removes the
        // race HUD.
        Assert.Null(Host.Find("Levels/Level2/Lock"));
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Null(Host.Find("HUDRoot"));
        Race();
        Send("twoCups 0 0 1004002:1006001:300 1004002:1006001:100");
        Open(1);
        Assert.Null(Host.Find("UISettleSuccess/Btns"));
        Open(0);
        // First race 200 plus second race 300 + 100 gives 600 in all.
        Assert.Equal(coins + 600, Save.GetPackData().CoinCount);
        Leave();
    }

    [Fact]
    public void GirlCoinBonusRoundsDown()
    {
        // Race with the enhancements of girl 1 at level 2.
        Race(1, true, GirlDataLoader.instance.GetLevel(1, 2).enhances);
        int coins = Save.GetPackData().CoinCount;
        Send("twoCups 110 20");
        // The 110 collected earn a bonus rounded down to 16, so the total is 110 + 16 + 20 = 146.
        Play.Shows("UISettleSuccess/Coins/Collect", "110(+16)", "UISettleSuccess/Coins/Total", "146");
        Assert.Equal(coins + 146, Save.GetPackData().CoinCount);
        Leave();
    }

    [Fact]
    public void NotPassShowsTrialThenFailSettlementAndGuide()
    {
        Race();
        // The trial popup is queued before the loss and shown over the fail settlement.
        ResultControl.instance.BeginTrial(new TrialPopupData { title = "T", PropCarID = 4, propID = 1003004, propCount = 1 });
        Send("notPass 80 0", 0.1f);
        Assert.Equal("logo_Lose", Play.Text("Logo"));
        Host.Wait(3);
        Play.Shows("UISettleFail/Coins/Collect", "80", "UITrialPopup/Title", "T");
        // The fail guide waits until the trial popup is closed; then both the buttons and the
        // guide's Upgrade are there.
        Assert.Null(Host.Find("UIFailGuide"));
        Play.Click("UITrialPopup/Close");
        Host.Wait(0.1f);
        Assert.NotNull(Host.Find("UISettleFail/Btns"));
        Play.Click("UIFailGuide/Upgrade");
        Assert.Null(Host.Find("UISettleFail"));
        Assert.NotNull(Host.Find("UICarUpgrade"));
        Leave();
    }

    [Fact]
    public void StoryLevelSkipsToChapters()
    {
        // Level 3 with isRace false skips the logo and settlement, goes straight to chapters and
        // unlocks level 4.
        Race(3, false);
        Send("threeCups 0 0", 0.1f);
        Assert.Null(Host.Find("Logo"));
        Assert.NotNull(Host.Find("UIChapters"));
        Assert.Null(Host.Find("Levels/Level4/Lock"));
        Leave();
    }

    [Fact]
    public void ReviveCountsDownAndEndsUnrevivedAtZeroOnSkipOrUnpaid()
    {
        // Three ways to end unrevived: waiting out the countdown, Skip, and Revive without
        // payment, since answerPaid is false outside Play.Paid.
        foreach (string end in new[] { null, "Skip", "Bounce/Revive" })
        {
            Revive();
            Assert.Equal("10", Play.Text("UIRevive/Cd"));
            // The countdown starts at 10 and counts whole seconds: 3.1 s later it shows 7, and 7 s
            // more bring it to zero.
            Host.Wait(3.1f);
            Assert.Equal("7", Play.Text("UIRevive/Cd"));
            if (end == null)
            {
                Host.Wait(7);
            }
            else
            {
                Play.Click("UIRevive/" + end);
            }
            Assert.Null(Host.Find("UIRevive"));
            Assert.Equal("logo_Lose", Play.Text("Logo"));
            Leave();
        }
    }

    [Fact]
    public void PaidReviveGoesOn()
    {
        Revive();
        // Payment is answered as paid only during this click, and the race goes on with UIGame and
        // no logo.
        Play.Paid(() => Play.Click("UIRevive/Bounce/Revive"));
        Assert.Null(Host.Find("UIRevive"));
        Host.Wait(1);
        Assert.Null(Host.Find("Logo"));
        Assert.NotNull(Host.Find("UIGame"));
        // No result was reached, so the race is left directly instead of through Leave.
        UIChange.instance.LeaveRace();
        Play.Home();
    }

    [Fact]
    public void SalePopupOnlyForCarNotOwned()
    {
        Play.Home();
        PackData pack = Save.GetPackData();
        pack.DiamondCount = 60;
        Play.Drop(Save.GetCarData(), 3);
        // Pack 7 holds car 3, which was just dropped. The popup shows speed 240, and buying costs
        // 50 diamonds, 60 down to 10.
        ResultControl.instance.ShowSalePopup(new SalePopupData { pack_car_id = 7, title = "S" });
        Play.Shows("UISalePopup/Back/Title", "S", "UISalePopup/Props/Speed", "240");
        Play.Click("UISalePopup/Buy");
        Assert.True(Save.GetCarData().IsOwn(3));
        Assert.Equal(10, pack.DiamondCount);
        Play.Home();
        // Pack 7's car is now owned, and neither this popup nor the one for pack 1 shows after a
        // frame.
        ResultControl.instance.ShowSalePopup(new SalePopupData { pack_car_id = 7 });
        ResultControl.instance.ShowSalePopup(new SalePopupData { pack_car_id = 1 });
        Host.Frame();
        Assert.Null(Host.Find("UISalePopup"));
    }

    static void Type(params string[] lines)
    {
        foreach (string line in lines)
        {
            // An empty reply from Host.Run means the typed command succeeded.
            Assert.Equal("", Host.Run(line));
        }
    }

    [Fact]
    public void NextRaceChaseCameraFollowsNewCar()
    {
        Race();
        // Typed steps: a one-cup result, the settlement's Next, then Game to start the next race.
        Type("send AccountInfo oneCup 10 0", "wait 2.6", "click UISettleSuccess/Btns/Next", "click UIReady/Game");
        Transform car = PlayerManager.GetPlayer().CarBody.transform;
        car.position = new Vector3(5, 2, 7);
        Host.Wait(1);
        // Car at (5, 2, 7) in the new race; the camera ends 3.2 behind it on z and 1.4 above, so
        // it follows the new car.
        Assert.True(Vector3.Distance(new Vector3(5, 3.4f, 3.8f), Host.Find("ChaseCamera").transform.position) < 0.05f);
        Leave();
    }

    [Fact]
    public void TypedClicksOpenEachChestThenBack()
    {
        Race();
        // "#2" picks the second object on that path, so both chests open before Back.
        Type("send AccountInfo twoCups 0 0 1004002:1006001:300 1004003:1001002:1", "wait 3",
            "click Chests/UIChest(Clone)", "click Chests/UIChest(Clone)#2", "click UISettleSuccess/Btns/Back");
        Assert.NotNull(Host.Find("UIChapters"));
        Leave();
    }
}
