using UnityEngine;

/// <summary>
/// Loads assets from Resources, at once or on a later frame.
/// </summary>
public class AssetManager
{
    public static AssetResout LoadRightNow(string path, int group)
    {
        Object asset = Resources.Load(path);
        if (asset == null)
        {
            ToolLog.LogError(LogUser.All, "asset not found: ", path);
        }
        return new AssetResout(asset);
    }

    public static void LoadAsync(object owner, string path, AssetLoadCallback callback, int group = -1, params object[] args)
    {
        TimeManager.AddTimeBack(delegate { callback(LoadRightNow(path, group), args); }, 0f, 1);
    }
}
