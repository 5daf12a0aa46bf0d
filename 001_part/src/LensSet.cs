using UnityEngine;

/// <summary>
/// The showroom camera's lens on the shown car: Show aims the main camera at the spot where the car
/// comes to stand (the showroom's centre across, at the car's own height and depth).
/// </summary>
public class LensSet
{
    public void Show(int id, Transform car)
    {
        Camera cam = Camera.main;
        if (cam == null || car == null)
        {
            return;
        }
        Vector3 target = car.position;
        if (UI3D.instance != null)
        {
            target.x = UI3D.instance.center.x;
        }
        cam.transform.LookAt(target);
    }
}
