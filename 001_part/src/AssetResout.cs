using UnityEngine;

/// <summary>
/// A loaded asset (a prefab from Resources) and its path; CreateGameObject makes a copy of it in the scene.
/// </summary>
public class AssetResout
{
    private readonly Object asset;
    private readonly string path;

    public AssetResout(string path, Object asset)
    {
        this.path = path;
        this.asset = asset;
    }

    public GameObject CreateGameObject()
    {
        if (asset == null)
        {
            ToolLog.LogError(LogUser.All, "no asset at ", path);
            return null;
        }
        return Object.Instantiate(asset) as GameObject;
    }
}
