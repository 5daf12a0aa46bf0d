/// <summary>
/// A row of Data/Car.csv: a car, its price and unlock condition (a level to pass).
/// </summary>
public class Car
{
    public string Name;
    public string Description;
    public string Type;
    public string Weight;
    public int Level;
    public int ModelID;
    public int TransformID;
    public bool IsShow;
    public int InStoreID;
    public int BillID;
    public int CostType;
    public int Cost;
    public int ATK;
    public int[] Enhances;
    public int UnlockLevel;
    public string UnlockInfo;
}
