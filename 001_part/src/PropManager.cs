using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads packs and chests (Data/PropPack.csv).
/// </summary>
public class PropManager
{
    public static List<PropInfo> GetPack(int packID)
    {
        var list = new List<PropInfo>();
        PropPack pack = CsvTable<PropPack>.GetRow(packID);
        if (pack == null)
        {
            Debug.LogError("PropManager: no pack " + packID);
            return list;
        }
        for (int i = 0; i < pack.Props.Length; i++)
        {
            var info = new PropInfo();
            info.PropId = pack.Props[i];
            info.PropCount = i < pack.Counts.Length ? pack.Counts[i] : 1;
            list.Add(info);
        }
        return list;
    }
}
