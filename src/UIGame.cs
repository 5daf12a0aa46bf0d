using UnityEngine;

/// <summary>
/// The race screen: the race time, paused while the quick payment window is up, and the controls
/// placed by the hand mode.
/// </summary>
public class UIGame : UIBase
{
    public HandChange handChange;
    public UILabel timeLabel;

    private float raceTime;
    private bool paused;

    public override void OnLoad()
    {
        base.OnLoad();
        handChange.curMode = (OperateMode)Save.GetSettingsData().operateMode;
        UIManager.GetUI<UIQuickPayment>().pause = TimerPause;
    }

    public override void OnShow()
    {
        base.OnShow();
        raceTime = 0f;
        paused = false;
        ShowTime();
    }

    public void TimerPause(bool value)
    {
        paused = value;
    }

    void Update()
    {
        if (!paused)
        {
            raceTime += Time.deltaTime;
            ShowTime();
        }
    }

    private void ShowTime()
    {
        int seconds = (int)raceTime;
        timeLabel.text = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }
}
