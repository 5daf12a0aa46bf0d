using UnityEngine;

/// <summary>
/// Switches the 3D view between the race and the showroom. The main camera's pose when first put on
/// the showroom is the showroom pose; ForUI brings that camera back to it and turns the race's chase
/// cameras off.
/// </summary>
public class Camera3DSwitch
{
    private static Camera3DSwitch mInstance;
    private Camera showroomCamera;
    private Vector3 showroomPosition;
    private Quaternion showroomRotation;

    public static Camera3DSwitch instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new Camera3DSwitch();
            }
            return mInstance;
        }
    }

    public void ForUI()
    {
        if (showroomCamera == null)
        {
            showroomCamera = Camera.main;
            if (showroomCamera == null)
            {
                GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
                showroomCamera = tagged != null ? tagged.GetComponent<Camera>() : null;
            }
            if (showroomCamera == null)
            {
                ToolLog.LogError(LogUser.All, "no camera for the showroom");
                return;
            }
            showroomPosition = showroomCamera.transform.position;
            showroomRotation = showroomCamera.transform.rotation;
        }
        CarCameraScript[] chases = Object.FindObjectsOfType<CarCameraScript>();
        for (int i = 0; i < chases.Length; i++)
        {
            if (chases[i].gameObject == showroomCamera.gameObject)
            {
                chases[i].enabled = false;
            }
            else
            {
                chases[i].gameObject.SetActive(false);
            }
        }
        showroomCamera.gameObject.SetActive(true);
        showroomCamera.enabled = true;
        showroomCamera.transform.position = showroomPosition;
        showroomCamera.transform.rotation = showroomRotation;
    }
}
