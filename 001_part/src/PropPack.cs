using UnityEngine;

/// <summary>
/// A row of Data/PropPack.csv: the props in a pack or chest, Props[i] (Prop id) times Counts[i].
/// </summary>
public class PropPack
{
    public int ID;
    public string Name;
    public int[] Props;
    public int[] Counts;
}
