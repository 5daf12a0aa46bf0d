using UnityEngine;

/// <summary>
/// A row of Data/CarLevelData.csv: a car's properties at one level (key CarID * 100 + Level).
/// </summary>
public class CarLevelData
{
    public int ID;
    public int CarID;
    public int Level;
    public int maxSpeed;
    public int acc;
    public int cornerSpeed;
}
