using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's goods: the StoreItem rows in store order (the order of Data/StoreItem.csv).
/// </summary>
public class StoreAnalysis
{
    public List<StoreItem> stores;

    public StoreAnalysis()
    {
        stores = new List<StoreItem>(CsvTable<StoreItem>.GetTable().Values);
    }
}
