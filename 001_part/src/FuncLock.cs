using UnityEngine;

/// <summary>
/// A row of Data/FuncLock.csv: whether a feature (row id = FuncLockType value) is open.
/// </summary>
public class FuncLock
{
    public int ID;
    public string Name;
    public bool IsOpen;
}
