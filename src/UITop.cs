using UnityEngine;

/// <summary>
/// The top bar: the player's coins and diamonds; the settings button on the main screen
/// ("Main"), the back button elsewhere ("Normal/Btn_Back").
/// </summary>
public class UITop : UIBase
{
    public GameObject normal;
    public GameObject main;
    public UIButton backBtn;
    public UIButton settingsBtn;
    public UILabel coinLabel;
    public UILabel diamondLabel;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(backBtn.onClick, () => UIChange.instance.Back());
        EventDelegate.Add(settingsBtn.onClick, () => WindowPop.instance.PopIn(UIManager.GetUI<UISettings>().gameObject));
        EnterMain(false);
    }

    public void EnterMain(bool value)
    {
        main.SetActive(value);
        normal.SetActive(!value);
    }

    void Update()
    {
        coinLabel.text = Save.GetPackData().CoinCount.ToString();
        diamondLabel.text = Save.GetPackData().DiamondCount.ToString();
    }
}
