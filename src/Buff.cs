/// <summary>
/// A row of Data/Buff.csv.
/// </summary>
public class Buff
{
    /// <summary>
    /// Read by CsvTable; array fields come from ';'-separated cells.
    /// </summary>
    public float BuffTime;
    public int AddType;
    public int AddCount;
    public int[] MutualBuffObj;
    public int[] AddBuffObj;
    public int[] ReplacedBuffObj;
    /// <summary>
    /// AttributeIds and AttributeValues are paired by index in BuffBase.
    /// </summary>
    public int[] AttributeIds;
    public float[] AttributeValues;
    public int EffectID;
}
