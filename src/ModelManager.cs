using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lookups throw until an instance has been constructed, because mDic stays null until then.
/// </summary>
public class ModelManager
{
    private static Dictionary<int, Model> mDic;
    public ModelManager()
    {
        mDic = CsvTable<Model>.GetTable();
    }
    public static string GetAssetPath(int modelID)
    {
        return mDic[modelID].AssetPath;
    }
    public static Model GetModel(int modelID)
    {
        return mDic[modelID];
    }
}
