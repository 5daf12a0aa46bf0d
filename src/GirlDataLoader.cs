using System.Collections.Generic;

/// <summary>
/// A girl's enhancements at one level, from Data/GirlEnhance.csv.
/// </summary>
public class GirlDataLoader
{
    public static GirlDataLoader instance = new GirlDataLoader();

    public GirlLevel GetLevel(int girlID, int lv)
    {
        GirlLevel level = new GirlLevel();
        foreach (GirlEnhance row in Rows(girlID, lv))
        {
            EnhanceField field = new EnhanceField();
            field.values = row.Values;
            level.enhances[row.Kind] = field;
        }
        return level;
    }

    // The GirlEnhance rows of a girl level, in table order.
    internal static IEnumerable<GirlEnhance> Rows(int girlID, int lv)
    {
        foreach (GirlEnhance row in CsvTable<GirlEnhance>.GetTable().Values)
        {
            if (row.GirlID == girlID && row.Level == lv)
            {
                yield return row;
            }
        }
    }
}
