/// <summary>
/// The login reward window: Get gives the day's coins once and closes it; Close closes it.
/// </summary>
public class UILogin : UIBase
{
    private const int RewardCoins = 500;

    public bool isRewarded;

    public UILabel rewardLabel;
    public UIButton getBtn;
    public UIButton closeBtn;

    public override void OnLoad()
    {
        base.OnLoad();
        rewardLabel.text = "金币 x" + RewardCoins;
        EventDelegate.Add(getBtn.onClick, GetReward);
        EventDelegate.Add(closeBtn.onClick, UIGlobal.PopOut);
    }

    private void GetReward()
    {
        if (!isRewarded)
        {
            isRewarded = true;
            Save.GetPackData().CoinCount += RewardCoins;
        }
        UIGlobal.PopOut();
    }
}
