/*
 * Quick-payment popup: Set fills the icon, count, currency name and item id, and the Ok button
 * buys that id from the store. It handles store deal results only while showing, popping itself
 * out and raising paySuccess on any success or notifying on failure. The game is paused when it
 * opens over the game screen and resumed on close and after a deal.
 */
using UnityEngine;

public class UIQuickPayment : UIPopup
{
    public UISprite icon;
    public UILabel count;
    public UILabel itemNameLabel;
    private UIStore store;
    public System.Action<bool> pause;

    public event System.Action paySuccess;

    int id = -1;

    public override void OnLoad()
    {
        base.OnLoad();

        closed += () =>
        {
            pause(false);
        };

        UIButton btn = transform.FindChild("Ok").GetComponent<UIButton>();
        EventDelegate.Add(btn.onClick, Purchase);
        store = UIManager.GetUI<UIStore>();
        store.dealSuccess += store_dealSuccess;
    }

    public override void OnShow()
    {
        base.OnShow();
        if (UIManager.GetUI<UIGame>().InShowing())
        {
            pause(true);
        }
    }

    void store_dealSuccess(bool success, int id)
    {
        //敲钉!有其它UI购买成功了
        if (!InShowing())
        {
            return;
        }
        if (success)
        {
            // The id comparison only selects the log text; paySuccess is raised either way.
            ToolLog.LogError(LogUser.All, (this.id == id) ? "快捷支付成功" : "快捷支付失败");
            WindowPop.instance.PopOut();
            if (paySuccess != null)
            {
                paySuccess();
            }
        }
        else
        {
            WindowPop.instance.PopOut();
            UINotify.Show("快捷支付失败!");
            
          
        }
        pause(false);
    }


    void Purchase()
    {
        store.Item_buy(id, false);
    }

    public void Set(MoneyType  costType,string imgName,string count,int id )
    {
        icon.spriteName = imgName;
        this.count.text = count.ToString();
        // Coin shows the coin name, any other type the diamond name.
        this.itemNameLabel.text = costType == MoneyType.Coin ? "金币" : "钻石";

        this.id = id;
    }
}
