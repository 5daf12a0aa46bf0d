using UnityEngine;

/// <summary>
/// The corner object's camera and which bottom corner it sits at (1 left, 2 right).
/// </summary>
public partial class bord
{
    public Camera cam;
    public int type;
}
