using UnityEngine;

/// <summary>
/// Called when a step of an animation sequence starts.
/// </summary>
public delegate void CgEventHandle();
