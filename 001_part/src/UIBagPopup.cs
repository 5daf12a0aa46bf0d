using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The window after buying a pack (packID, a PropPack row): when it shows, the pack's props go to
/// the player and each shows on an item (Icon, Name, Count; items past the props hide); Ok closes it.
/// </summary>
public class UIBagPopup : UIPopup
{
    private const string IconPath = "Icon";
    private const string NamePath = "Name";
    private const string CountPath = "Count";
    private const string CountFormat = "x{0}";

    public int packID;

    public Transform[] items;
    public UIButton okBtn;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(okBtn.onClick, UIGlobal.PopOut);
    }

    public override void OnShow()
    {
        base.OnShow();
        List<PropInfo> props = PropManager.GetPack(packID);
        PackData pack = Save.GetPackData();
        for (int i = 0; i < props.Count; i++)
        {
            pack.PickProp(props[i].PropId, props[i].PropCount);
        }
        for (int i = 0; i < items.Length; i++)
        {
            bool used = i < props.Count;
            items[i].gameObject.SetActive(used);
            if (used)
            {
                ShowItem(items[i], props[i]);
            }
        }
    }

    private static void ShowItem(Transform item, PropInfo info)
    {
        Prop prop = CsvTable<Prop>.GetRow(info.PropId);
        if (prop == null)
        {
            return;
        }
        Img img = CsvTable<Img>.GetRow(prop.ImgID);
        UIGlobal.GetChildWidget<UISprite>(item, IconPath).spriteName = img != null ? img.Name : string.Empty;
        UIGlobal.GetChildWidget<UILabel>(item, NamePath).text = prop.Name;
        UIGlobal.GetChildWidget<UILabel>(item, CountPath).text = string.Format(CountFormat, info.PropCount);
    }
}
