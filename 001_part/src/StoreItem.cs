using UnityEngine;

/// <summary>
/// A row of Data/StoreItem.csv: a store entry. CosumType is a PropType; ContentID is a Prop id
/// (Common, Girl, Car), a PropPack id (Pack) or unused (Coin, Diamond: Count is the amount).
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
