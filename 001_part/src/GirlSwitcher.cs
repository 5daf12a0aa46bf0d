using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The girls that the girl screen lists and the one it shows: the girls shown from the start
/// (Girl.IsShow) and those owned, plus any added by Extend; Move steps through them, wrapping around,
/// and tells `to` the girl shown.
/// </summary>
public class GirlSwitcher
{
    private readonly List<int> girls = new List<int>();
    private int index;

    public Action<int> to;

    public GirlSwitcher()
    {
        GirlSave save = Save.GetGirlData();
        foreach (Girl girl in CsvTable<Girl>.GetTable().Values)
        {
            if (girl.IsShow || save.FindOwn(girl.ID) != null)
            {
                girls.Add(girl.ID);
            }
        }
    }

    public int current
    {
        get { return girls.Count > 0 ? girls[index] : -1; }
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
        if (girls.Count == 0)
        {
            return;
        }
        index = ((index + step) % girls.Count + girls.Count) % girls.Count;
        if (to != null)
        {
            to(current);
        }
    }

    public void Select(int girlID)
    {
        int found = girls.IndexOf(girlID);
        if (found >= 0)
        {
            index = found;
        }
    }
}
