/*
 * Plays tutorial stories through the live UI and checks where the arrow points, the tip text, and
 * which buttons are locked or restored. Some tests add temporary StoryStep rows to the shared CSV
 * table or reach private fields with Play.Private. Others check UIOption choice reporting, model
 * asset paths and the flip-in animation of SellCarDescriptionPart.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Tutorial stories, options, and the smaller parts.</summary>
public class TutorialTests
{
    const string Arrow = "Tutorial/ArrowHint/Arrow", Tip = "UITip/Label";

    [Fact]
    public void MainStoryPointsWaitsForTapThenClickAndStaysDone()
    {
        Play.Home();
        // Clearing the private done set lets the main story run again even if an earlier test
        // finished it.
        Play.Private(typeof(StoryManager), "done").Clear();
        UIChange.instance.JumpTo("Store");
        UIChange.instance.JumpTo("Main");
        Host.Wait(0.1f);
        Assert.Equal("Store", Tutorial.instance.aHint.widget.name);
        Assert.Equal("欢迎来到车库!\n点击任意处继续。", Play.Text(Tip));
        // While a tap step shows its tip, other main-menu buttons such as Girl are disabled.
        Assert.False(Play.Enabled("UIMain/Girl"));
        Host.Run("tap");
        Assert.Equal("点击商城购买道具。", Play.Text(Tip));
        Host.Run("tap");
        // After the second tap the tip stays until the Store button itself is clicked.
        Assert.NotNull(Host.Find(Tip));
        Play.Click("UIMain/Store");
        Assert.NotNull(Host.Find("UIStore"));
        Play.Click("UITop/Normal/Btn_Back");
        Assert.Null(Host.Find(Arrow));
        Assert.True(Play.Enabled("UIMain/Girl"));
        Assert.True(Play.Enabled("UITop/Main/Btn_Settings"));
    }

    [Fact]
    public void BackStepsPointAtBackHideSkipEnableAndOnlyTheirStoryEnds()
    {
        Play.Home();
        Dictionary<int, StoryStep> rows = CsvTable<StoryStep>.GetTable();
        // Story 90 is a temporary three-step story. Path "@back" targets Btn_Back, step 1 points
        // at Sell/Lv, and step 2 hides the listed paths, skips the missing "Nope" and enables
        // GoToCarUpgrade.
        rows[900] = new StoryStep { StoryId = 90, UI = "UICarPurchase", Path = "@back" };
        rows[901] = new StoryStep { StoryId = 90, Step = 1, UI = "UICarPurchase", Path = "Sell/Lv" };
        rows[902] = new StoryStep { StoryId = 90, Step = 2, UI = "UICarPurchase", Path = "@back", ClickEnable = true, Hide = "Nope;Sell/Lv", Enable = "GoToCarUpgrade" };
        Transform buy = UIManager.GetUI<UICarPurchase>().transform;
        GameObject lv = buy.Find("Sell/Lv").gameObject;
        UIButton upgrade = buy.Find("GoToCarUpgrade").GetComponent<UIButton>();
        upgrade.enabled = false;
        Play.Click("UIMain/CarPurchase");
        Host.Run("tap");
        Assert.Equal("Lv", Tutorial.instance.aHint.widget.name);
        Host.Run("tap");
        // The rows leave the shared table once step 2 is reached. The checks that follow pass
        // without them.
        for (int i = 900; i < 903; i++) rows.Remove(i);
        Assert.Equal("Btn_Back", Tutorial.instance.aHint.widget.name);
        Assert.False(lv.activeSelf);
        Assert.True(upgrade.enabled);
        // Finishing story 1 leaves story 90 running, so the upgrade collider stays off until Back
        // is clicked.
        Tutorial.instance.OnFinished(1);
        Assert.False(upgrade.collider.enabled);
        Play.Click("UITop/Normal/Btn_Back");
        // Sell/Lv is reactivated so the hide does not carry into other tests.
        lv.SetActive(true);
        Assert.Null(Host.Find(Arrow));
        Assert.True(upgrade.collider.enabled);
        Assert.True(Play.Enabled("UITop/Main/Btn_Settings"));
    }

    [Fact]
    public void OptionsSpawnIntoTableAndClickReportsChoiceOnce()
    {
        Play.Home();
        UIManager.Instance.LoadUI("UIOption", true);
        Host.Wait(0.1f);
        var chosen = new List<int>();
        UIOption ui = UIManager.GetUIObject("UIOption").GetComponent<UIOption>();
        ui.onClick += chosen.Add;
        // Loaded with its default data, the table holds three options.
        Assert.Equal(3, Host.Find("UIOption/Table").transform.childCount);
        Assert.Equal("kill the enemey", Play.Text("UIOption/Table/Option1"));
        Play.Click("UIOption/Table/Option1");
        ui.Unload();
        ui.GenerateOptions(new OptionData[2]);
        Play.Click("UIOption/Table/Option1");
        // One entry per click: Option1 reports 2 with three options and 0 with two.
        Assert.Equal(new[] { 2, 0 }, chosen);
        ui.Unload();
        Assert.Empty(Play.Private(ui, "widgets"));
        UIManager.GetUIObject("UIOption").SetActive(false);
    }

    [Fact]
    public void PreloadModelPathFlipInAndDescriptionPart()
    {
        Play.Home();
        // The preloaded UICarPurchase sits under UI Root, yet Host.Find returns null for it.
        Assert.NotNull(GameObject.Find("UI Root").transform.Find("UICarPurchase"));
        Assert.Null(Host.Find("UICarPurchase"));
        Assert.Equal("Model/Car101", ModelManager.GetAssetPath(101));
        SellCarDescriptionPart part = Object.Instantiate(Resources.Load<GameObject>("UI/SellCarDescriptionPart")).GetComponent<SellCarDescriptionPart>();
        part.flipIn.direction = Vector3.right;
        Host.Wait(0.02f);
        part.FlipShow("car_104");
        Assert.Equal("car_104", part.sprite.spriteName);
        Transform img = part.sprite.transform;
        part.flipIn.Play();
        Host.Wait(1.1f);
        // With direction right, the finished flip-in leaves the image at x = 5, and playing again
        // resets it to 0 at once.
        Assert.Equal(5f, img.position.x, 3);
        part.flipIn.Play();
        Assert.Equal(0f, img.position.x, 3);
        part.SetVisible(false);
        Assert.False(part.gameObject.activeSelf);
        Object.Destroy(part.gameObject);
    }
}
