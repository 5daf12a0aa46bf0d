using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A girl at one level: her enhancements by kind (the keys PlayerInfo.GetGirlValue reads).
/// </summary>
public class GirlLevel
{
    public Dictionary<int, EnhanceField> enhances = new Dictionary<int, EnhanceField>();
}
