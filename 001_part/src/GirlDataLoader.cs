using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gathers the girls' enhancements (Data/GirlEnhance.csv) into one GirlLevel per girl and level.
/// </summary>
public class GirlDataLoader
{
    private static GirlDataLoader mInstance;

    public static GirlDataLoader instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GirlDataLoader();
            }
            return mInstance;
        }
    }

    private Dictionary<int, GirlLevel> levels;

    public GirlLevel GetLevel(int girlID, int lv)
    {
        if (levels == null)
        {
            levels = Build();
        }
        GirlLevel level;
        if (!levels.TryGetValue(Key(girlID, lv), out level))
        {
            level = new GirlLevel();
        }
        return level;
    }

    private static int Key(int girlID, int lv)
    {
        return girlID * 1000 + lv;
    }

    private static Dictionary<int, GirlLevel> Build()
    {
        var result = new Dictionary<int, GirlLevel>();
        foreach (GirlEnhance row in CsvTable<GirlEnhance>.GetTable().Values)
        {
            int key = Key(row.GirlID, row.Level);
            GirlLevel level;
            if (!result.TryGetValue(key, out level))
            {
                level = new GirlLevel();
                result.Add(key, level);
            }
            var field = new EnhanceField();
            field.values = row.Values;
            level.enhances[row.Kind] = field;
        }
        return result;
    }
}
