/// <summary>
/// A row of Data/Model.csv: where a model's prefab lies under Resources.
/// </summary>
public class Model
{
    public string AssetPath;
}
