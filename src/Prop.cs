/// <summary>
/// A row of Data/Prop.csv: anything the player can own. Type is a PropType; Value is the car,
/// girl or PropPack id.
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
