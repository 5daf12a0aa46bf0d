using System.Collections.Generic;

/// <summary>
/// The one-time store items bought: StoreItem id as text to the times bought.
/// </summary>
public class StoreSave : SaveBase
{
    public Dictionary<string, int> purchasedNonCosums = new Dictionary<string, int>();

    public void Save(int id)
    {
        int count;
        purchasedNonCosums.TryGetValue(id.ToString(), out count);
        purchasedNonCosums[id.ToString()] = count + 1;
    }
}
