using UnityEngine;

/// <summary>
/// The race's settlement screen: Own shows the coins won and adds them; the buttons show once
/// ResultControl is done; Back leaves the race for the chapters.
/// </summary>
public class UISettlement : UIBase
{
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

    // The settlement is done: ResultControl goes on.
    protected void Done()
    {
        ResultControl.next();
    }

    protected void Back()
    {
        ResultControl.instance.Finish();
        UIChange.instance.JumpTo("Chapters");
    }
}
