/// <summary>
/// The offer after a race with a trial car: title, text and car; Buy buys the offered prop through
/// the store; closing lets ResultControl go on.
/// </summary>
public class UITrialPopup : UIPopup
{
    public UILabel titleLabel;
    public UILabel introLabel;
    public UILabel carLabel;
    public UIButton buyBtn;
    public UIButton closeBtn;

    private int storeID;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(buyBtn.onClick, Buy);
        EventDelegate.Add(closeBtn.onClick, UIGlobal.PopOut);
        closed += () => ResultControl.next();
    }

    public void Set(TrialPopupData data)
    {
        titleLabel.text = data.title;
        introLabel.text = data.intro;
        carLabel.text = CarDataLoader.instance.GetTable(data.PropCarID).Name;
        StoreItem item = StoreSystem.analysis.stores.Find(i => i.ContentID == data.propID && UIStore.CheckPresent(i.ID));
        storeID = item == null ? 0 : item.ID;
        buyBtn.gameObject.SetActive(storeID > 0);
    }

    private void Buy()
    {
        UIGlobal.PopOut();
        UIManager.GetUI<UIStore>().Item_buy(storeID);
    }
}
