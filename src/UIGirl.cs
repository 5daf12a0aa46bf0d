/// <summary>
/// The girl screen: one girl of its switcher at a time (Left/Right) with her head, name and
/// properties; Use chooses an owned girl.
/// </summary>
public class UIGirl : UIBase
{
    public GirlSwitcher switcher;

    public UISprite head;
    public UILabel nameLabel;
    public UILabel[] properties;
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UIButton useBtn;

    /// <summary>
    /// Getproperties fills this for each shown girl, and ShowGirl reads one entry per property
    /// label, so it needs at least as many entries as there are labels.
    /// </summary>
    private string[] texts = new string[3];

    public override void OnLoad()
    {
        base.OnLoad();
        // A new switcher is made here, so one assigned in the inspector is replaced.
        switcher = new GirlSwitcher();
        switcher.to = ShowGirl;
        EventDelegate.Add(leftBtn.onClick, () => switcher.Move(-1));
        EventDelegate.Add(rightBtn.onClick, () => switcher.Move(1));
        EventDelegate.Add(useBtn.onClick, Use);
    }

    public override void OnShow()
    {
        base.OnShow();
        // A selected ID of 0 or less counts as none; the switcher then keeps its current girl.
        if (Save.GetGirlData().selected > 0)
        {
            switcher.Select(Save.GetGirlData().selected);
        }
        ShowGirl(switcher.current);
    }

    public void Getproperties(int girlID, int lv, ref string[] texts)
    {
        int n = 0;
        // Rows beyond the buffer are skipped and unfilled slots are set empty, so a girl with one
        // row at her level shows one description and two blank labels.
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
        head.spriteName = CsvTable<Img>.GetRow(girl.GirlHead).Name;
        nameLabel.text = girl.Name;
        // A girl the player doesn't own shows her level 1 properties.
        Getproperties(girlID, own != null ? own.lv : 1, ref texts);
        for (int i = 0; i < properties.Length; i++)
        {
            properties[i].text = texts[i];
        }
        // Use is offered only for an owned girl who isn't already selected; Use saves and redraws,
        // which hides the button.
        useBtn.gameObject.SetActive(own != null && Save.GetGirlData().selected != girlID);
    }

    private void Use()
    {
        Save.GetGirlData().selected = switcher.current;
        ShowGirl(switcher.current);
    }
}
