/*
 * Checks the settings popup's voice and hand switches, its help and about texts, bulletin popups
 * and their XML replacement, and the quit dialog, each test starting from home. Replace wraps the
 * given elements in a single root so they parse as one document, passes the root to
 * UIBulletin.Replace and returns the content label's font size.
 */
using System.Xml;
using UnityEngine;
using Xunit;

/// <summary>Settings, info popups and bulletins, quit dialog.</summary>
public class SettingsTests
{
    const string Title = "UIBulletin/Title", Content = "UIBulletin/Panel/Content";

    [Fact]
    public void SwitchesSetVoiceAndHandHelpAboutPopLoadedTextAndClose()
    {
        Play.Home();
        Play.Click("UITop/Main/Btn_Settings");
        Settings s = Save.GetSettingsData();
        // Voice off mutes the listener, saves the flag and shows the Off child; the second click
        // restores volume 1.
        Play.Click("UISettings/Voice");
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(s.isVoiceOn);
        Assert.NotNull(Host.Find("UISettings/Voice/Off"));
        Play.Click("UISettings/Voice");
        Assert.Equal(1f, AudioListener.volume);
        // Hand switch sets operateMode 0 and moves the steering control to negative x; the second
        // click switches it back.
        Play.Click("UISettings/Hand");
        Assert.Equal(0, s.operateMode);
        Assert.True(UIManager.GetUI<UIGame>().handChange.steer.localPosition.x < 0);
        Play.Click("UISettings/Hand");
        Play.Click("UISettings/Close");
        Assert.Null(Host.Find("UISettings"));
        Play.Click("UITop/Main/Btn_Settings");
        Play.Click("UISettings/Help");
        Assert.Equal("帮助", Play.Text(Title));
        Assert.StartsWith("左右滑动切换车辆。\n在准备", Play.Text(Content));
        Play.Click("UISettings/About");
        // About text is built with the bundle version. After loading an About entry, its content
        // is shown instead.
        Assert.Equal("赛车游戏\n版本：" + CurrentBundleVersion.version, Play.Text(Content));
        InfoPopControl.instance.Load(new PopInfo { title = "T", content = "C" }, InfoPopType.About);
        Play.Click("UISettings/About");
        Assert.Equal("C", Play.Text(Content));
    }

    [Fact]
    public void SavedSettingsApplyOnLoad()
    {
        Play.Home();
        Settings s = Save.GetSettingsData();
        s.isVoiceOn = false;
        s.operateMode = 0;
        // A separate copy's OnLoad applies the saved settings: muted audio and left-hand mode.
        // LoadStart(true) sets both switches back before the copy is destroyed.
        UISettings ui = Object.Instantiate(Resources.Load<GameObject>("UI/UISettings")).GetComponent<UISettings>();
        ui.OnLoad();
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(OperateMode.Left, UIManager.GetUI<UIGame>().handChange.curMode);
        Assert.False(ui.voice.on.activeSelf);
        ui.voice.LoadStart(true);
        ui.hand.LoadStart(true);
        Object.Destroy(ui.gameObject);
    }

    static int Replace(string xml)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<b>" + xml + "</b>");
        UIBulletin b = UIManager.GetUI<UIBulletin>();
        b.Replace(doc.DocumentElement);
        return b.contentLabel.fontSize;
    }

    [Fact]
    public void PopShowsTitleAndTextXmlSetsBulletinAndMaskClosesIt()
    {
        Play.Home();
        InfoPopControl.instance.Pop("News", "Line");
        Play.Shows(Title, "News", Content, "Line");
        Assert.Equal(24, Replace("<title>A</title><content>B</content><fontSize>24</fontSize>"));
        Play.Shows(Title, "A", Content, "B");
        // Without a fontSize element the size is 30, so the 24 set just before does not carry
        // over.
        Assert.Equal(30, Replace("<content>C</content>"));
        Play.Click("PopMask");
        Assert.Null(Host.Find("UIBulletin"));
    }

    [Fact]
    public void QuitDialogBlocksBulletinAndYesQuits()
    {
        Play.Home();
        // While the quit dialog is up, a bulletin pop is not shown; Yes requests quit, and the
        // flag is cleared afterwards.
        WindowPop.instance.PopIn(UIManager.GetUI<UIQuitDialog>().gameObject);
        InfoPopControl.instance.Pop("News", "Line");
        Assert.Null(Host.Find("UIBulletin"));
        Play.Click("UIQuitDialog/Yes");
        Assert.True(Application.quitRequested);
        Application.quitRequested = false;
    }
}
