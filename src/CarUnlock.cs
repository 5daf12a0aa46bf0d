using System.Collections.Generic;

/// <summary>
/// The cars unlocked so far.
/// </summary>
public class CarUnlock
{
    private readonly HashSet<int> unlocked = new HashSet<int>();

    public bool Check(int carID)
    {
        return unlocked.Contains(carID);
    }

    public void Now(int carID)
    {
        unlocked.Add(carID);
    }
}
