/// <summary>
/// Unlock conditions of cars: a car with an UnlockLevel waits for RaceLevel.Unlock of that level.
/// </summary>
public class CarUnlockSearch
{
    public bool IsNeedUnlock(int carID)
    {
        return CarDataLoader.instance.GetTable(carID).UnlockLevel > 0 && !Save.GetCarData().unlock.Check(carID);
    }

    public string GetInfo(int carID)
    {
        return CarDataLoader.instance.GetTable(carID).UnlockInfo;
    }
}
