using UnityEngine;

/// <summary>
/// The window after buying coins or diamonds: Refresh adds them to the pack and pops the window
/// with the amount and the currency's icon; Ok closes it.
/// </summary>
public class UIExchange : UIBase
{
    private const string CountFormat = "+{0}";

    public UISprite icon;
    public UILabel countLabel;
    public UIButton okBtn;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(okBtn.onClick, UIGlobal.PopOut);
    }

    public void Refresh(PropType type, int count)
    {
        PackData pack = Save.GetPackData();
        MoneyType money;
        switch (type)
        {
            case PropType.Coin:
                pack.CoinCount += count;
                money = MoneyType.Coin;
                break;
            case PropType.Diamond:
                pack.DiamondCount += count;
                money = MoneyType.Diamond;
                break;
            default:
                return;
        }
        icon.spriteName = UIGlobal.GetCurrencySpriteName((int)money);
        countLabel.text = string.Format(CountFormat, count);
        WindowPop.instance.PopIn(gameObject);
    }
}
