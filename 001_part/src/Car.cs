using UnityEngine;

/// <summary>
/// A row of Data/Car.csv: one car of the showroom, its price and unlock condition.
/// </summary>
public class Car
{
    public int ID;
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
