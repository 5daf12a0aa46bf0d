using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The window after buying a pack (packID): on show the pack's props go to the player, each shown
/// on an item (the items past them hide); Ok closes it.
/// </summary>
public class UIBagPopup : UIPopup
{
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
        foreach (PropInfo info in props)
        {
            Save.GetPackData().PickProp(info.PropId, info.PropCount);
        }
        for (int i = 0; i < items.Length; i++)
        {
            items[i].gameObject.SetActive(i < props.Count);
            if (i < props.Count)
            {
                Prop prop = CsvTable<Prop>.GetRow(props[i].PropId);
                UIGlobal.GetChildWidget<UISprite>(items[i], "Icon").spriteName = CsvTable<Img>.GetRow(prop.ImgID).Name;
                UIGlobal.GetChildWidget<UILabel>(items[i], "Name").text = prop.Name;
                UIGlobal.GetChildWidget<UILabel>(items[i], "Count").text = "x" + props[i].PropCount;
            }
        }
    }
}
