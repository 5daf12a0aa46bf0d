/// <summary>
/// The window after buying a common prop, a girl or a car: its icon, name and count; Ok closes it.
/// </summary>
public class UISinglePopup : UIPopup
{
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
        icon.spriteName = CsvTable<Img>.GetRow(imgID).Name;
        nameLabel.text = name;
        countLabel.text = "x" + count;
        countLabel.gameObject.SetActive(type == PropType.Common);
    }
}
