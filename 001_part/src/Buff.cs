using UnityEngine;

/// <summary>
/// A row of Data/Buff.csv: how long a buff lasts, how it relates to the buffs already running, what
/// it changes (attribute ids with their values) and the effect shown while it runs.
/// </summary>
public class Buff
{
    public int ID;
    public string Name;
    public float BuffTime;
    public int AddType;
    public int AddCount;
    public int[] MutualBuffObj;
    public int[] AddBuffObj;
    public int[] ReplacedBuffObj;
    public int[] AttributeIds;
    public float[] AttributeValues;
    public int EffectID;
}
