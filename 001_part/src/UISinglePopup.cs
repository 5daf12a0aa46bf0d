using UnityEngine;

/// <summary>
/// The window after buying one kind of prop (a common prop, a girl or a car): its icon, name and
/// count; Ok closes it.
/// </summary>
public class UISinglePopup : UIPopup
{
    private const string CountFormat = "x{0}";

    public UISprite icon;
    public UILabel nameLabel;
    public UILabel countLabel;
    public UIButton okBtn;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(okBtn.onClick, UIGlobal.PopOut);
    }

    public void Set(PropType type, string name, int imgID, int count)
    {
        Img img = CsvTable<Img>.GetRow(imgID);
        icon.spriteName = img != null ? img.Name : string.Empty;
        nameLabel.text = name;
        countLabel.text = string.Format(CountFormat, count);
        countLabel.gameObject.SetActive(type == PropType.Common);
    }
}
