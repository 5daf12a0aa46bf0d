using System.Collections.Generic;

/// <summary>
/// The player's cars: owned ones with their levels, the selected one, the unlocked ones.
/// </summary>
public class CarSave : SaveBase
{
    public int selected = 1;
    public CarUnlock unlock = new CarUnlock();
    private readonly Dictionary<int, Own> owned = new Dictionary<int, Own>();

    public CarSave()
    {
        Own(selected);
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
