using UnityEngine;

/// <summary>
/// Counts kept for the store's scroll arrows: the number of items listed in the store.
/// </summary>
public class ArrowManager
{
    public static int StoreItemNum;
}
