using UnityEngine;

/// <summary>
/// The moving of a car on the track. The race that drives it is not part of this code; BuffObject
/// only holds a reference of this type.
/// </summary>
public class CarMove : MonoBehaviour
{
}
