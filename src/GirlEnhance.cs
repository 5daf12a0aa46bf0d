/// <summary>
/// A row of Data/GirlEnhance.csv: one enhancement of a girl level; Kind is the key that
/// PlayerInfo.GetGirlValue reads.
/// </summary>
public class GirlEnhance
{
    public int GirlID;
    public int Level;
    public int Kind;
    public float[] Values;
    public string Des;
}
