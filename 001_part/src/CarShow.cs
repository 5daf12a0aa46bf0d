using UnityEngine;

/// <summary>
/// Turns the shown car slowly about its up axis while enabled.
/// </summary>
public class CarShow : MonoBehaviour
{
    public Transform car;
    [SerializeField]
    private float speed = 20f;

    void Update()
    {
        if (car != null)
        {
            car.Rotate(Vector3.up * speed * Time.deltaTime, Space.World);
        }
    }
}
