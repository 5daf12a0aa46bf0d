/// <summary>
/// The achievement screen: finished and waiting counts; Close hides it.
/// </summary>
public class AchUIMgr : UIBase
{
    public UILabel finishedLabel;
    public UILabel rewardLabel;
    public UIButton closeBtn;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(closeBtn.onClick, Hide);
    }

    void OnEnable()
    {
        finishedLabel.text = AchDispose.GetFinishAchCount().ToString();
        rewardLabel.text = AchDispose.GetRewardAchCount().ToString();
    }
}
