using System.Collections.Generic;

/// <summary>
/// The player's girls with their levels, and the chosen one (-1: none).
/// </summary>
public class GirlSave : SaveBase
{
    public int selected = -1;
    private readonly Dictionary<int, OwnGirl> owned = new Dictionary<int, OwnGirl>();

    public OwnGirl FindOwn(int girlID)
    {
        OwnGirl girl;
        owned.TryGetValue(girlID, out girl);
        return girl;
    }

    public void Own(int girlID)
    {
        if (!owned.ContainsKey(girlID))
        {
            owned.Add(girlID, new OwnGirl());
        }
    }
}
