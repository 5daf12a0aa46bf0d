using System;
using System.Collections.Generic;

/// <summary>
/// The girls the girl screen lists (shown or owned, plus those added by Extend); Move steps
/// through them, wrapping around, and tells `to` the girl shown.
/// </summary>
public class GirlSwitcher
{
    private readonly List<int> girls = new List<int>();
    private int index;

    public Action<int> to;

    public GirlSwitcher()
    {
        foreach (Girl girl in CsvTable<Girl>.GetTable().Values)
        {
            if (girl.IsShow || Save.GetGirlData().FindOwn(girl.ID) != null)
            {
                girls.Add(girl.ID);
            }
        }
    }

    public int current
    {
        get { return girls[index]; }
    }

    public void Extend(int girlID)
    {
        if (!girls.Contains(girlID))
        {
            girls.Add(girlID);
        }
    }

    public void Move(int step)
    {
        index = (index + step + girls.Count) % girls.Count;
        to(current);
    }

    public void Select(int girlID)
    {
        index = Math.Max(0, girls.IndexOf(girlID));
    }
}
