using UnityEngine;

/// <summary>
/// The race screen: the race time running while not paused, and the steering and pedal controls
/// placed by the hand mode. It pauses while the quick payment window is up.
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
        UIQuickPayment quickPayment = UIManager.GetUI<UIQuickPayment>();
        if (quickPayment != null)
        {
            quickPayment.pause = TimerPause;
        }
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
        if (paused)
        {
            return;
        }
        raceTime += Time.deltaTime;
        ShowTime();
    }

    private void ShowTime()
    {
        int seconds = (int)raceTime;
        timeLabel.text = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }
}
