using UnityEngine;

/// <summary>
/// A loaded asset; CreateGameObject instantiates it.
/// </summary>
public class AssetResout
{
    private readonly Object asset;

    public AssetResout(Object asset)
    {
        this.asset = asset;
    }

    public GameObject CreateGameObject()
    {
        return asset == null ? null : Object.Instantiate(asset) as GameObject;
    }
}
