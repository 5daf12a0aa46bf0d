/// <summary>
/// The window after buying coins or diamonds: Refresh adds them and pops the window with the
/// amount; Ok closes it.
/// </summary>
public class UIExchange : UIBase
{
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
        MoneyType money = MoneyType.Coin;
        if (type == PropType.Coin)
        {
            pack.CoinCount += count;
        }
        else
        {
            pack.DiamondCount += count;
            money = MoneyType.Diamond;
        }
        icon.spriteName = UIGlobal.GetCurrencySpriteName((int)money);
        countLabel.text = "+" + count;
        WindowPop.instance.PopIn(gameObject);
    }
}
