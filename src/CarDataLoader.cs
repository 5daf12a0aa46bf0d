using System;
using System.Collections.Generic;

/// <summary>
/// The cars and their properties per level; serializable, as CarSwitch holds one in a field.
/// </summary>
[Serializable]
public class CarDataLoader
{
    public static CarDataLoader instance = new CarDataLoader();

    public Dictionary<int, Car> table
    {
        get { return CsvTable<Car>.GetTable(); }
    }

    public Car GetTable(int carID)
    {
        return CsvTable<Car>.GetRow(carID);
    }

    public CarLevelData GetCarLevelData(int carID, int lv)
    {
        return CsvTable<CarLevelData>.GetRow(carID * 100 + lv);
    }

    public int GetMaxLevel(int carID)
    {
        return GetTable(carID).Enhances.Length;
    }
}
