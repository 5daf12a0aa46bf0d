using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The one-time store items bought: StoreItem id (as text) to the number of times.
/// </summary>
public class StoreSave : SaveBase
{
    public Dictionary<string, int> purchasedNonCosums = new Dictionary<string, int>();

    public void Save(int id)
    {
        string key = id.ToString();
        int count;
        purchasedNonCosums.TryGetValue(key, out count);
        purchasedNonCosums[key] = count + 1;
    }
}
