/// <summary>
/// A row of Data/Effect.csv: where an effect's prefab lies under Resources.
/// </summary>
public class Effect
{
    public string AssetPath;
}
