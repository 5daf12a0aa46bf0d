using UnityEngine;

/// <summary>
/// Looks up the unlock conditions of the game's goods.
/// </summary>
public class UnlockSearch
{
    private static UnlockSearch mInstance;

    public static UnlockSearch instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new UnlockSearch();
            }
            return mInstance;
        }
    }

    public CarUnlockSearch car = new CarUnlockSearch();
}
