using UnityEngine;

/// <summary>
/// Aims the main camera at the shown car, across at the spot where it comes to stand.
/// </summary>
public class LensSet
{
    public void Show(int id, Transform car)
    {
        Vector3 target = car.position;
        target.x = UI3D.instance.center.x;
        Camera.main.transform.LookAt(target);
    }
}
