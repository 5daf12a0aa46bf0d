/// <summary>
/// Whether a feature is open, from its FuncLock row.
/// </summary>
public class FuncLockControl
{
    public static FuncLockControl instance = new FuncLockControl();

    public bool IsUnlocked(FuncLockType type)
    {
        return CsvTable<FuncLock>.GetRow((int)type).IsOpen;
    }
}
