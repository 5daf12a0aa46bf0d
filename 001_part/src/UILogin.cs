using UnityEngine;

/// <summary>
/// The login reward window: Get gives the day's coins once and closes it; Close closes it without.
/// </summary>
public class UILogin : UIBase
{
    private const string RewardFormat = "金币 x{0}";

    public bool isRewarded;
    public int rewardCoins = 500;

    public UILabel rewardLabel;
    public UIButton getBtn;
    public UIButton closeBtn;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(getBtn.onClick, GetReward);
        EventDelegate.Add(closeBtn.onClick, UIGlobal.PopOut);
    }

    public override void OnShow()
    {
        base.OnShow();
        rewardLabel.text = string.Format(RewardFormat, rewardCoins);
    }

    private void GetReward()
    {
        if (!isRewarded)
        {
            isRewarded = true;
            Save.GetPackData().CoinCount += rewardCoins;
        }
        UIGlobal.PopOut();
    }
}
