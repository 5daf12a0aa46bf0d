using UnityEngine;

/// <summary>
/// A row of Data/GirlEnhance.csv: one enhancement of a girl at one level. Kind is the key that
/// PlayerInfo.GetGirlValue reads (1 speed, 5 overtake speed, 6 sprint time, ... 17 coin bonus %).
/// </summary>
public class GirlEnhance
{
    public int ID;
    public int GirlID;
    public int Level;
    public int Kind;
    public float[] Values;
    public string Des;
}
