using UnityEngine;

/// <summary>
/// A row of Data/Prop.csv: anything the player can own. Type is a PropType; Value is the car id
/// (Car), girl id (Girl) or PropPack id (Pack). Unit, Cost and CostType price a common prop on the
/// pre-race screen.
/// </summary>
public class Prop
{
    public int ID;
    public string Name;
    public string Description;
    public int Type;
    public string Value;
    public int ImgID;
    public int Unit;
    public int Cost;
    public int CostType;
}
