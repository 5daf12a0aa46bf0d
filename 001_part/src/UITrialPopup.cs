using UnityEngine;

/// <summary>
/// The offer after a race with a trial car: its title, text and car name; Buy buys the offered prop
/// through the store (the store item holding it), Close closes it. Closing lets the result flow go on.
/// </summary>
public class UITrialPopup : UIPopup
{
    public UILabel titleLabel;
    public UILabel introLabel;
    public UILabel carLabel;
    public UIButton buyBtn;
    public UIButton closeBtn;

    private int storeID = -1;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(buyBtn.onClick, Buy);
        EventDelegate.Add(closeBtn.onClick, UIGlobal.PopOut);
        closed += () =>
        {
            if (ResultControl.next != null)
            {
                ResultControl.next();
            }
        };
    }

    public void Set(TrialPopupData data)
    {
        titleLabel.text = data.title;
        introLabel.text = data.intro;
        Car car = CarDataLoader.instance.GetTable(data.PropCarID);
        carLabel.text = car != null ? car.Name : string.Empty;
        storeID = FindStoreItem(data.propID, data.propCount);
        buyBtn.gameObject.SetActive(storeID > 0);
    }

    private static int FindStoreItem(int propID, int count)
    {
        int found = -1;
        foreach (StoreItem item in CsvTable<StoreItem>.GetTable().Values)
        {
            if (item.ContentID != propID || !UIStore.CheckPresent(item.ID))
            {
                continue;
            }
            if (item.Count == count)
            {
                return item.ID;
            }
            if (found < 0)
            {
                found = item.ID;
            }
        }
        return found;
    }

    private void Buy()
    {
        UIGlobal.PopOut();
        UIManager.GetUI<UIStore>().Item_buy(storeID);
    }
}
