using UnityEngine;

/// <summary>
/// A car moving on the track; the race that drives it is not in this code.
/// </summary>
public class CarMove : MonoBehaviour
{
}
