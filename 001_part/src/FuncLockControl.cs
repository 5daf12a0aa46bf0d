using UnityEngine;

/// <summary>
/// Tells whether a feature is open, from its FuncLock row (a feature without a row is open).
/// </summary>
public class FuncLockControl
{
    private static FuncLockControl mInstance;

    public static FuncLockControl instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new FuncLockControl();
            }
            return mInstance;
        }
    }

    public bool IsUnlocked(FuncLockType type)
    {
        FuncLock row = CsvTable<FuncLock>.GetRow((int)type);
        return row == null || row.IsOpen;
    }
}
