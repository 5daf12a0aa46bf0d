using UnityEngine;

/// <summary>
/// A row of Data/Model.csv: where a model's prefab (car, robot, hall) lies under Resources.
/// </summary>
public class Model
{
    public int ID;
    public string AssetPath;
}
