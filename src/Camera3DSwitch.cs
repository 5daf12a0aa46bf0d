using UnityEngine;

/// <summary>
/// Puts the view on the showroom: the main camera at its first pose, the chase cameras off.
/// </summary>
public class Camera3DSwitch
{
    public static Camera3DSwitch instance = new Camera3DSwitch();

    private Transform cam;
    private Vector3 position;
    private Quaternion rotation;

    public void ForUI()
    {
        if (cam == null)
        {
            cam = Camera.main.transform;
            position = cam.position;
            rotation = cam.rotation;
        }
        foreach (CarCameraScript chase in Object.FindObjectsOfType<CarCameraScript>())
        {
            chase.gameObject.SetActive(false);
        }
        cam.position = position;
        cam.rotation = rotation;
    }
}
