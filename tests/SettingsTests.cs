using System.Xml;
using UnityEngine;
using Xunit;

/// <summary>Settings, info popups and bulletins, quit dialog.</summary>
public class SettingsTests
{
    const string Title = "UIBulletin/Title", Content = "UIBulletin/Panel/Content";

    [Fact]
    public void SwitchesSetVoiceAndHandHelpAboutPopAndClose()
    {
        Play.Home();
        Play.Click("UITop/Main/Btn_Settings");
        Settings s = Save.GetSettingsData();
        Play.Click("UISettings/Voice");
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(s.isVoiceOn);
        Assert.NotNull(Play.Find("UISettings/Voice/Off"));
        Play.Click("UISettings/Voice");
        Assert.Equal(1f, AudioListener.volume);
        Play.Click("UISettings/Hand");
        Assert.Equal(0, s.operateMode);
        Assert.True(UIManager.GetUI<UIGame>().handChange.steer.localPosition.x < 0);
        Play.Click("UISettings/Hand");
        Play.Click("UISettings/Close");
        Assert.Null(Play.Find("UISettings"));
        Play.Click("UITop/Main/Btn_Settings");
        Play.Click("UISettings/Help");
        Assert.Equal("帮助", Play.Text(Title));
        Assert.StartsWith("左右滑动切换车辆。\n在准备", Play.Text(Content));
        Play.Click("UISettings/About");
        Assert.Equal("赛车游戏\n版本：" + CurrentBundleVersion.version, Play.Text(Content));
    }

    [Fact]
    public void SavedSettingsApplyOnLoad()
    {
        Play.Home();
        Settings s = Save.GetSettingsData();
        s.isVoiceOn = false;
        s.operateMode = 0;
        UISettings ui = Object.Instantiate(Resources.Load<GameObject>("UI/UISettings")).GetComponent<UISettings>();
        ui.OnLoad();
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(OperateMode.Left, UIManager.GetUI<UIGame>().handChange.curMode);
        Assert.False(ui.voice.on.activeSelf);
        ui.voice.LoadStart(true);
        ui.hand.LoadStart(true);
        Object.Destroy(ui.gameObject);
    }

    [Fact]
    public void LoadOverridesCachedPopupText()
    {
        Play.Home();
        InfoPopControl.instance.Pop(InfoPopType.Help);
        PopInfo old = new PopInfo { title = Play.Text(Title), content = Play.Text(Content) };
        InfoPopControl.instance.Load(new PopInfo { title = "T", content = "C" }, InfoPopType.Help);
        InfoPopControl.instance.Pop(InfoPopType.Help);
        Assert.Equal("C", Play.Text(Content));
        InfoPopControl.instance.Load(old, InfoPopType.Help);
    }

    static int Replace(string xml)
    {
        Play.Start();
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<b>" + xml + "</b>");
        UIBulletin b = UIManager.GetUI<UIBulletin>();
        b.Replace(doc.DocumentElement);
        return b.contentLabel.fontSize;
    }

    [Fact]
    public void PopShowsTitleAndTextAndXmlSetsBulletin()
    {
        Play.Home();
        InfoPopControl.instance.Pop("News", "Line");
        Assert.Equal("News", Play.Text(Title));
        Assert.Equal("Line", Play.Text(Content));
        Assert.Equal(24, Replace("<title>A</title><content>B</content><fontSize>24</fontSize>"));
        Assert.Equal("A", Play.Text(Title));
        Assert.Equal("B", Play.Text(Content));
    }

    [Fact]
    public void BulletinFontSizeDefaultsTo30()
    {
        Assert.Equal(30, Replace("<content>B</content>"));
    }

    [Fact]
    public void QuitDialogBlocksPop()
    {
        Play.Home();
        WindowPop.instance.PopIn(UIManager.GetUI<UIQuitDialog>().gameObject);
        InfoPopControl.instance.Pop("News", "Line");
        Assert.Null(Play.Find("UIBulletin"));
        Assert.NotNull(Play.Find("UIQuitDialog"));
    }

    [Fact]
    public void QuitYesQuits()
    {
        Play.Home();
        WindowPop.instance.PopIn(UIManager.GetUI<UIQuitDialog>().gameObject);
        Play.Click("UIQuitDialog/Yes");
        Assert.True(Application.quitRequested);
        Application.quitRequested = false;
    }
}
