using UnityEngine;

/// <summary>
/// Called when an asset asked for with AssetManager.LoadAsync is ready, with the arguments given there.
/// </summary>
public delegate void AssetLoadCallback(AssetResout res, params object[] args);
