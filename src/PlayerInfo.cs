/*
 * Static store of the player's current car stats and girl bonus table, read and written from
 * anywhere. SetCarData copies only the speed, acceleration and cornering values, leaving the ids
 * and atk unchanged.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家当前属性
/// </summary>
public static class PlayerInfo
{
    public static int carModelId;
    public static int carTransormID;
    public static int atk;
    public static int maxSpeed;
    public static int acc;
    public static int cornerSpeed;
    public static Dictionary<int, EnhanceField> girlEnhance;

    public static void SetCarData(CarLevelData data)
    {
        maxSpeed = data.maxSpeed;
        acc = data.acc;
        cornerSpeed = data.cornerSpeed;
    }

    /// <summary>
    /// 取得女孩加成数值,找不到时返回默认值
    /// </summary>
    public static float GetGirlValue(int pKey, int pValueIndex = 0, int pDefault = 0)
    {
        // Returns pDefault when the table is missing, the key is absent or the index is outside
        // values; e.g. values of length 2 with index 2 gives pDefault.
        if (girlEnhance == null)
        {
            return pDefault;
        }
        EnhanceField field = null;
        if (!girlEnhance.TryGetValue(pKey, out field))
        {
            return pDefault;
        }
        if (pValueIndex < 0 || field.values.Length <= pValueIndex)
        {
            return pDefault;
        }
        return field.values[pValueIndex];
    }
}
