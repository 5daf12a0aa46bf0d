/*
 * Keeps the player's currency balances and common prop counts. Cost takes a currency only when the
 * balance covers it. BuyProp pays through Cost and then grants the prop through PickProp, which
 * routes each prop by its type in the Prop table.
 */
using System.Collections.Generic;

/// <summary>
/// The player's coins, diamonds and common props (Prop id as text to count); a new player has
/// 5000 coins, 100 diamonds and 3 of each common prop.
/// </summary>
public class PackData : SaveBase
{
    public int CoinCount = 5000;
    public int DiamondCount = 100;
    public Dictionary<string, int> CommonProps = new Dictionary<string, int>();

    public PackData()
    {
        foreach (KeyValuePair<int, Prop> prop in CsvTable<Prop>.GetTable())
        {
            if (prop.Value.Type == (int)PropType.Common)
            {
                CommonProps[prop.Key.ToString()] = 3;
            }
        }
    }

    /// <summary>
    /// succ stays false and no balance changes when funds fall short or the type is neither Coin
    /// nor Diamond; e.g. Coin 300 against 5000 leaves 4700 and succ true.
    /// </summary>
    public void Cost(MoneyType type, int count, out bool succ)
    {
        succ = false;
        if (type == MoneyType.Coin && CoinCount >= count)
        {
            CoinCount -= count;
            succ = true;
        }
        else if (type == MoneyType.Diamond && DiamondCount >= count)
        {
            DiamondCount -= count;
            succ = true;
        }
    }

    /// <summary>
    /// The prop is granted only after payment succeeds, so a failed payment changes nothing.
    /// </summary>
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
        switch ((PropType)prop.Type)
        {
            case PropType.Coin:
                CoinCount += count;
                break;
            case PropType.Diamond:
                DiamondCount += count;
                break;
            case PropType.Common:
                // The key exists because the constructor seeds every Common prop of the table with
                // 3.
                CommonProps[propID.ToString()] += count;
                break;
            // For cars and girls, Value is parsed as the id to own, and count is not used.
            case PropType.Car:
                Save.GetCarData().Own(int.Parse(prop.Value));
                break;
            case PropType.Girl:
                Save.GetGirlData().Own(int.Parse(prop.Value));
                break;
        }
    }
}
