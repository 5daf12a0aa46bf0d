using UnityEngine;

/// <summary>
/// Loads assets from Resources: at once (LoadRightNow) or handed to a callback on a later frame
/// (LoadAsync), as the game's asset loading did.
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
        return new AssetResout(path, asset);
    }

    public static void LoadAsync(object owner, string path, AssetLoadCallback callback, int group = -1, params object[] args)
    {
        TimeManager.AddTimeBack(delegate(object[] unused)
        {
            Object unityOwner = owner as Object;
            bool ownerGone = !ReferenceEquals(unityOwner, null) && unityOwner == null;
            if (ownerGone || callback == null)
            {
                return;
            }
            callback(LoadRightNow(path, group), args);
        }, 0f, 1);
    }
}
