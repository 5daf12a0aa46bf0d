/*
 * Expands a PropPack row into pairs of prop id and count. Props and Counts are paired by index, so
 * Counts needs at least as many entries as Props.
 */
using System.Collections.Generic;

public class PropManager
{
    // The props in a pack or chest (Data/PropPack.csv).
    public static List<PropInfo> GetPack(int packID)
    {
        PropPack pack = CsvTable<PropPack>.GetRow(packID);
        List<PropInfo> list = new List<PropInfo>();
        for (int i = 0; i < pack.Props.Length; i++)
        {
            PropInfo info = new PropInfo();
            info.PropId = pack.Props[i];
            info.PropCount = pack.Counts[i];
            list.Add(info);
        }
        return list;
    }
}
