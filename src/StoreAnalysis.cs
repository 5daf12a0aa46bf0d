using System.Collections.Generic;

/// <summary>
/// The StoreItem rows in store order.
/// </summary>
public class StoreAnalysis
{
    public List<StoreItem> stores = new List<StoreItem>(CsvTable<StoreItem>.GetTable().Values);
}
