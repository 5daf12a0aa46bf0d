/*
 * Shop row for one prop: Load fills child labels and sprites found by path under this transform,
 * caches the owned-count label and makes the Buy button raise buy with this item. UpdateOwned
 * needs Load to have run first, since it writes to that cached label.
 */
using System;
using UnityEngine;

public class PropItem : MonoBehaviour
{
    private UILabel owned;
    public event Action<PropItem> buy;

    public int unit { get; private set; }
    public int cost { get; private set; }
    public MoneyType costType { get; private set; }
    public int id { get; private set; }

    public virtual void Load(ref Prop prop, ref string img)
    {
        Transform me = this.transform;
        id = prop.ID;
        SetText(me, "Description", prop.Description);
        SetText(me, "Prop/Icon/Name", prop.Name);
        unit = prop.Unit;
        cost = prop.Cost;
        // Shown as a multiplier, e.g. unit 5 reads x5.
        SetText(me, "Prop/Icon/Count", "x" + unit);
        SetText(me, "Buy/CostType/Cost", cost.ToString());
        // CostType is stored as a MoneyType, while the raw number picks the currency sprite.
        this.costType = (MoneyType)prop.CostType;
        SetImg(me, "Buy/CostType", UIGlobal.GetCurrencySpriteName(prop.CostType));
        SetImg(me, "Prop/Icon", img);
        owned = UIGlobal.GetChildWidget<UILabel>(me, "Have/Value");
        UIButton btn = me.FindChild("Buy").GetComponent<UIButton>();
        EventDelegate.Add(btn.onClick, () =>
        {
            if (buy != null)
            {
                buy(this);
            }
        });
    }

    public void UpdateOwned(string value)
    {
        owned.text = value.ToString();
    }

    private static void SetText(Transform parent, string child, string value)
    {
        UIGlobal.GetChildWidget<UILabel>(parent, child).text = value;
    }

    private static void SetImg(Transform parent, string child, string spriteName)
    {
        UIGlobal.GetChildWidget<UISprite>(parent, child).spriteName = spriteName;
    }
}
