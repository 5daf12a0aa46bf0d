using UnityEngine;

public partial class bord
{
    public Camera cam;
    // The bottom corner it sits at: 1 left, 2 right.
    public int type;
}
