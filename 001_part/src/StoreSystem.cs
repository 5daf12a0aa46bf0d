using UnityEngine;

/// <summary>
/// Holds the store's goods, read on first use.
/// </summary>
public class StoreSystem
{
    private static StoreAnalysis mAnalysis;

    public static StoreAnalysis analysis
    {
        get
        {
            if (mAnalysis == null)
            {
                mAnalysis = new StoreAnalysis();
            }
            return mAnalysis;
        }
    }
}
