using UnityEngine;

/// <summary>
/// Unlock conditions of cars, from the Car rows: a car with an UnlockLevel needs that level passed
/// (recorded in CarSave.unlock); a car without one is free.
/// </summary>
public class CarUnlockSearch
{
    public bool IsNeedUnlock(int carID)
    {
        Car car = CarDataLoader.instance.GetTable(carID);
        if (car == null || car.UnlockLevel <= 0)
        {
            return false;
        }
        return !Save.GetCarData().unlock.Check(carID);
    }

    public string GetInfo(int carID)
    {
        Car car = CarDataLoader.instance.GetTable(carID);
        if (car == null || car.UnlockInfo == null)
        {
            return string.Empty;
        }
        return car.UnlockInfo;
    }
}
