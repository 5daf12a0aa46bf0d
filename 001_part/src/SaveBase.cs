using UnityEngine;

/// <summary>
/// Base of the player's saved data; Save keeps one object of each kind in memory.
/// </summary>
public abstract class SaveBase
{
}
