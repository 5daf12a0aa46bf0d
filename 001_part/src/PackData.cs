using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's coins, diamonds and common props. A new player has 5000 coins, 100 diamonds and 3 of
/// each common prop (the Prop rows of type Common, keyed by their id as text).
/// </summary>
public class PackData : SaveBase
{
    private const int StartCoins = 5000;
    private const int StartDiamonds = 100;
    private const int StartPropCount = 3;

    public int CoinCount;
    public int DiamondCount;
    public Dictionary<string, int> CommonProps = new Dictionary<string, int>();

    public PackData()
    {
        CoinCount = StartCoins;
        DiamondCount = StartDiamonds;
        foreach (Prop prop in CsvTable<Prop>.GetTable().Values)
        {
            if (prop.Type == (int)PropType.Common)
            {
                CommonProps[prop.ID.ToString()] = StartPropCount;
            }
        }
    }

    public void Cost(MoneyType type, int count, out bool succ)
    {
        succ = false;
        if (count < 0)
        {
            return;
        }
        switch (type)
        {
            case MoneyType.Coin:
                if (CoinCount >= count)
                {
                    CoinCount -= count;
                    succ = true;
                }
                break;
            case MoneyType.Diamond:
                if (DiamondCount >= count)
                {
                    DiamondCount -= count;
                    succ = true;
                }
                break;
            default:
                break;
        }
    }

    public bool BuyProp(int id, int unit, MoneyType costType, int cost)
    {
        bool succ;
        Cost(costType, cost, out succ);
        if (succ)
        {
            PickProp(id, unit);
        }
        return succ;
    }

    public void PickProp(int propID, int count)
    {
        Prop prop = CsvTable<Prop>.GetRow(propID);
        if (prop == null)
        {
            Debug.LogError("PackData: no prop " + propID);
            return;
        }
        int value;
        switch ((PropType)prop.Type)
        {
            case PropType.Coin:
                CoinCount += count;
                break;
            case PropType.Diamond:
                DiamondCount += count;
                break;
            case PropType.Common:
                string key = propID.ToString();
                int owned;
                CommonProps.TryGetValue(key, out owned);
                CommonProps[key] = owned + count;
                break;
            case PropType.Car:
                if (int.TryParse(prop.Value, out value))
                {
                    Save.GetCarData().Own(value);
                }
                break;
            case PropType.Girl:
                if (int.TryParse(prop.Value, out value))
                {
                    Save.GetGirlData().Own(value);
                }
                break;
            case PropType.Pack:
                if (int.TryParse(prop.Value, out value))
                {
                    List<PropInfo> contents = PropManager.GetPack(value);
                    for (int n = 0; n < count; n++)
                    {
                        for (int i = 0; i < contents.Count; i++)
                        {
                            PickProp(contents[i].PropId, contents[i].PropCount);
                        }
                    }
                }
                break;
            default:
                break;
        }
    }
}
