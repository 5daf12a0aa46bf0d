/// <summary>
/// A row of Data/FuncLock.csv: whether a feature (id = FuncLockType) is open.
/// </summary>
public class FuncLock
{
    public bool IsOpen;
}
