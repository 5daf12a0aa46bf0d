using System;
using UnityEngine;

/// <summary>
/// A pose: position and Euler angles.
/// </summary>
[Serializable]
public class ObjectSet
{
    public Vector3 pos;
    public Vector3 rotation;
}
