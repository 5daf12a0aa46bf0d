using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's cars: the owned ones with their levels, the selected one and the unlocked ones. A new
/// player owns car 1 at level 1, selected.
/// </summary>
public class CarSave : SaveBase
{
    private const int FirstCar = 1;

    public int selected;
    public CarUnlock unlock = new CarUnlock();
    private readonly Dictionary<int, Own> owned = new Dictionary<int, Own>();

    public CarSave()
    {
        Own(FirstCar);
        selected = FirstCar;
    }

    public void Own(int carID)
    {
        if (!owned.ContainsKey(carID))
        {
            owned.Add(carID, new Own());
        }
        unlock.Now(carID);
    }

    public bool IsOwn(int carID)
    {
        return owned.ContainsKey(carID);
    }

    public Own FindOwn(int carID)
    {
        Own own;
        owned.TryGetValue(carID, out own);
        return own;
    }
}
