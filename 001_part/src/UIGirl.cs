using UnityEngine;

/// <summary>
/// The girl screen: one girl of its switcher at a time (Left/Right) with her head, texts, level
/// and properties; Buy buys her through the store, Use chooses an owned girl.
/// </summary>
public class UIGirl : UIBase
{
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
        if (Save.GetGirlData().selected > 0)
        {
            switcher.Select(Save.GetGirlData().selected);
        }
        ShowGirl(switcher.current);
    }

    public void Getproperties(int girlID, int lv, ref string[] texts)
    {
        int n = 0;
        foreach (GirlEnhance row in GirlDataLoader.Rows(girlID, lv))
        {
            if (n < texts.Length)
            {
                texts[n++] = row.Des;
            }
        }
        while (n < texts.Length)
        {
            texts[n++] = string.Empty;
        }
    }

    private void ShowGirl(int girlID)
    {
        Girl girl = CsvTable<Girl>.GetRow(girlID);
        OwnGirl own = Save.GetGirlData().FindOwn(girlID);
        bool chosen = own != null && Save.GetGirlData().selected == girlID;
        head.spriteName = CsvTable<Img>.GetRow(girl.GirlHead).Name;
        nameLabel.text = girl.Name;
        descriptionLabel.text = girl.Description;
        levelLabel.text = own != null ? "Lv" + own.lv : "未拥有";
        Getproperties(girlID, own != null ? own.lv : 1, ref texts);
        for (int i = 0; i < properties.Length; i++)
        {
            properties[i].text = texts[i];
        }
        buyBtn.gameObject.SetActive(own == null);
        useBtn.gameObject.SetActive(own != null && !chosen);
        usingMark.SetActive(chosen);
    }

    private void Buy()
    {
        StoreItem item = StoreSystem.analysis.stores.Find(i => i.CosumType == (int)PropType.Girl && UIStore.CheckPresent(i.ID)
            && CsvTable<Prop>.GetRow(i.ContentID).Value == switcher.current.ToString());
        if (item == null)
        {
            UINotify.Show("暂不可购买");
            return;
        }
        UIManager.GetUI<UIStore>().Item_buy(item.ID, () => ShowGirl(switcher.current));
    }

    private void Use()
    {
        Save.GetGirlData().selected = switcher.current;
        ShowGirl(switcher.current);
    }
}
