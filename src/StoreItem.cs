/// <summary>
/// A row of Data/StoreItem.csv. CosumType is a PropType; ContentID a Prop id or, for a Pack, a
/// PropPack id; Count the amount of coins, diamonds or common props.
/// </summary>
public class StoreItem
{
    public int ID;
    public string Name;
    public string Description;
    public int ImgID;
    public int MarkImgID;
    public int CostType;
    public float Cost;
    public int BillID;
    public int CosumType;
    public int ContentID;
    public int Count;
    public bool IsNonCosum;
}
