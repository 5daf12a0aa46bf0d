/*
 * Chase camera settings and its target transform. Scene.Follow points car at the player's car body
 * after a race loads.
 */
using UnityEngine;

public partial class CarCameraScript
{
    public Transform car;
    public float distance;
    public float height;
    public float rotationDamping;
    public float heightDamping;
    public float zoomRacio;
    public float DefaultFOV;
    public bool rotate;
    public float centerHeight;

    private Vector3 rotationVector;
    private Vector3 centerPosition;
}
