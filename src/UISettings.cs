/*
 * Settings screen binding the voice and hand switches to the saved Settings data. OnLoad
 * subscribes before LoadStart, so each handler runs once with the saved value and applies the
 * volume and hand mode at startup.
 */
using UnityEngine;

/// <summary>
/// 设置界面
/// </summary>
public class UISettings : UIBase
{
    public UISwitch voice;
    public UISwitch hand;
    private Settings settings;

    public override void OnLoad()
    {
        base.OnLoad();
        settings = Save.GetSettingsData();
        voice.switched += voice_switched;
        hand.switched += Hand_Switched;
        voice.LoadStart(settings.isVoiceOn);
        hand.LoadStart(settings.operateMode == (int)OperateMode.Right);
    }

    private void Hand_Switched(bool isRightHand)
    {
        // True means right-handed; the mode is saved as its integer value and pushed to the game
        // screen.
        OperateMode mode = isRightHand ? OperateMode.Right : OperateMode.Left;
        settings.operateMode = (int)mode;
        UIManager.GetUI<UIGame>().handChange.curMode = mode;
    }

    void voice_switched(bool on)
    {
        // Voice is all or nothing: volume 1 or 0.
        AudioListener.volume = (on ? 1 : 0);
        settings.isVoiceOn = on;
    }

    /// <summary>
    /// 关闭设置界面
    /// </summary>
    public void Close()
    {
        WindowPop.instance.PopOut();
    }

    public void OnHelp()
    {
        InfoPopControl.instance.Pop(InfoPopType.Help);
    }

    public void OnAbout()
    {
        InfoPopControl.instance.Pop(InfoPopType.About);
    }
}
