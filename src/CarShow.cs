using UnityEngine;

/// <summary>
/// Turns the shown car about its up axis while enabled.
/// </summary>
public class CarShow : MonoBehaviour
{
    private const float Speed = 20f;

    public Transform car;

    void Update()
    {
        if (car != null)
        {
            car.Rotate(Vector3.up * Speed * Time.deltaTime, Space.World);
        }
    }
}
