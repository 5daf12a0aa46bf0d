using System.Collections.Generic;

/// <summary>
/// A girl at one level: her enhancements by kind.
/// </summary>
public class GirlLevel
{
    public Dictionary<int, EnhanceField> enhances = new Dictionary<int, EnhanceField>();
}
