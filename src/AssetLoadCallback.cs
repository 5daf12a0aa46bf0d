/// <summary>
/// A callback given a loaded asset and the extra arguments passed at load time.
/// </summary>
public delegate void AssetLoadCallback(AssetResout res, params object[] args);
