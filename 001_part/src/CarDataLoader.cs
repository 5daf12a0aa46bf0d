using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the cars (Data/Car.csv) and their properties per level (Data/CarLevelData.csv). Serializable
/// and built with no argument, as CarSwitch holds one in a serialized field.
/// </summary>
[Serializable]
public class CarDataLoader
{
    private static CarDataLoader mInstance;

    public static CarDataLoader instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new CarDataLoader();
            }
            return mInstance;
        }
    }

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
        int max = GetMaxLevel(carID);
        if (max <= 0)
        {
            return null;
        }
        lv = Mathf.Clamp(lv, 1, max);
        return CsvTable<CarLevelData>.GetRow(carID * 100 + lv);
    }

    public int GetMaxLevel(int carID)
    {
        Car car = GetTable(carID);
        if (car == null || car.Enhances == null)
        {
            return 0;
        }
        return car.Enhances.Length;
    }
}
