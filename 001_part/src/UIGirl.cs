using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The girl screen: one girl at a time (left and right switch) with her head, texts, level and
/// properties; Buy buys her through the store, Use makes an owned girl the chosen one.
/// </summary>
public class UIGirl : UIBase
{
    private const string NotOwnedText = "未拥有";
    private const string LevelFormat = "Lv{0}";
    private const string NotForSaleText = "暂不可购买";

    public GirlSwitcher switcher;

    public UISprite head;
    public UILabel nameLabel;
    public UILabel descriptionLabel;
    public UILabel levelLabel;
    public UILabel[] properties;
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UIButton buyBtn;
    public UIButton useBtn;
    public GameObject usingMark;

    private string[] texts = new string[3];

    public override void OnLoad()
    {
        base.OnLoad();
        switcher = new GirlSwitcher();
        switcher.to = ShowGirl;
        EventDelegate.Add(leftBtn.onClick, () => switcher.Move(-1));
        EventDelegate.Add(rightBtn.onClick, () => switcher.Move(1));
        EventDelegate.Add(buyBtn.onClick, Buy);
        EventDelegate.Add(useBtn.onClick, Use);
    }

    public override void OnShow()
    {
        base.OnShow();
        GirlSave save = Save.GetGirlData();
        if (save.selected > 0)
        {
            switcher.Select(save.selected);
        }
        ShowGirl(switcher.current);
    }

    public void Getproperties(int girlID, int lv, ref string[] texts)
    {
        List<string> found = new List<string>();
        foreach (GirlEnhance row in CsvTable<GirlEnhance>.GetTable().Values)
        {
            if (row.GirlID == girlID && row.Level == lv)
            {
                found.Add(row.Des);
            }
        }
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i] = i < found.Count ? found[i] : string.Empty;
        }
    }

    private void ShowGirl(int girlID)
    {
        Girl girl = CsvTable<Girl>.GetRow(girlID);
        if (girl == null)
        {
            return;
        }
        GirlSave save = Save.GetGirlData();
        OwnGirl own = save.FindOwn(girlID);
        bool owned = own != null;
        int lv = owned ? own.lv : 1;

        Img icon = CsvTable<Img>.GetRow(girl.GirlHead);
        if (icon != null)
        {
            head.spriteName = icon.Name;
        }
        nameLabel.text = girl.Name;
        descriptionLabel.text = girl.Description;
        levelLabel.text = owned ? string.Format(LevelFormat, lv) : NotOwnedText;
        Getproperties(girlID, lv, ref texts);
        for (int i = 0; i < properties.Length && i < texts.Length; i++)
        {
            properties[i].text = texts[i];
        }

        bool chosen = owned && save.selected == girlID;
        buyBtn.gameObject.SetActive(!owned);
        useBtn.gameObject.SetActive(owned && !chosen);
        usingMark.SetActive(chosen);
    }

    private void Buy()
    {
        int girlID = switcher.current;
        StoreItem item = FindStoreItem(girlID);
        if (item == null)
        {
            UINotify.Show(NotForSaleText);
            return;
        }
        UIManager.GetUI<UIStore>().Item_buy(item.ID, () => ShowGirl(switcher.current));
    }

    private static StoreItem FindStoreItem(int girlID)
    {
        string value = girlID.ToString();
        foreach (StoreItem item in CsvTable<StoreItem>.GetTable().Values)
        {
            if (item.CosumType != (int)PropType.Girl)
            {
                continue;
            }
            Prop prop = CsvTable<Prop>.GetRow(item.ContentID);
            if (prop != null && prop.Value == value && UIStore.CheckPresent(item.ID))
            {
                return item;
            }
        }
        return null;
    }

    private void Use()
    {
        int girlID = switcher.current;
        GirlSave save = Save.GetGirlData();
        if (save.FindOwn(girlID) == null)
        {
            return;
        }
        save.selected = girlID;
        ShowGirl(girlID);
    }
}
