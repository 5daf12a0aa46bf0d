using UnityEngine;

/// <summary>
/// The race's settlement screen (UISettleSuccess or UISettleFail, chosen by ResultControl): Own shows
/// the coins won and adds them to the pack; its buttons appear once the settlement is done and
/// ResultControl has shown what comes first. Back leaves the race for the chapter screen.
/// </summary>
public class UISettlement : UIBase
{
    private const string ChaptersName = "Chapters";

    public UICoinSettlement coinSettlement;
    public GameObject btns;
    public UIButton backBtn;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(backBtn.onClick, Back);
    }

    public virtual void Own(ref RewardInfo info)
    {
        coinSettlement.Own(info.coins, info.missionCoins);
        Save.GetPackData().CoinCount += info.coins + info.missionCoins;
        SetBtnsVisible(false);
    }

    public void SetBtnsVisible(bool value)
    {
        btns.SetActive(value);
    }

    protected void Done()
    {
        if (ResultControl.next != null)
        {
            ResultControl.next();
        }
    }

    protected void Back()
    {
        ResultControl.instance.Finish();
        UIChange.instance.JumpTo(ChaptersName);
    }
}
