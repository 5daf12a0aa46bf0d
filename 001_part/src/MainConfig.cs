using UnityEngine;

/// <summary>
/// A row of Data/MainConfig.csv: a titled text (row ids are InfoPopType values).
/// </summary>
public class MainConfig
{
    public int ID;
    public string Des;
    public string StrValue;
}
