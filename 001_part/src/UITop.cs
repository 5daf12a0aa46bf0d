using UnityEngine;

/// <summary>
/// The top bar over the menu screens: the player's coins and diamonds; on the main screen the
/// settings button ("Main"), elsewhere the back button ("Normal/Btn_Back").
/// </summary>
public class UITop : UIBase
{
    public GameObject normal;
    public GameObject main;
    public UIButton backBtn;
    public UIButton settingsBtn;
    public UILabel coinLabel;
    public UILabel diamondLabel;

    private PackData pack;
    private int shownCoins = -1;
    private int shownDiamonds = -1;

    public override void OnLoad()
    {
        base.OnLoad();
        pack = Save.GetPackData();
        EventDelegate.Add(backBtn.onClick, Back);
        EventDelegate.Add(settingsBtn.onClick, OpenSettings);
        EnterMain(false);
    }

    public void EnterMain(bool value)
    {
        main.SetActive(value);
        normal.SetActive(!value);
    }

    public override void OnShow()
    {
        base.OnShow();
        ShowMoney();
    }

    void Update()
    {
        ShowMoney();
    }

    private void ShowMoney()
    {
        if (pack.CoinCount != shownCoins)
        {
            shownCoins = pack.CoinCount;
            coinLabel.text = shownCoins.ToString();
        }
        if (pack.DiamondCount != shownDiamonds)
        {
            shownDiamonds = pack.DiamondCount;
            diamondLabel.text = shownDiamonds.ToString();
        }
    }

    private void Back()
    {
        UIChange.instance.Back();
    }

    private void OpenSettings()
    {
        WindowPop.instance.PopIn(UIManager.GetUI<UISettings>().gameObject);
    }
}
