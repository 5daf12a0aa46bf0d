using UnityEngine;

/// <summary>
/// A row of Data/Effect.csv: where an effect's prefab lies under Resources.
/// </summary>
public class Effect
{
    public int ID;
    public string AssetPath;
}
