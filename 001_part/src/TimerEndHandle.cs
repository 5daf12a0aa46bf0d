using UnityEngine;

/// <summary>
/// Called when a timer or an animation sequence ends, with the arguments it was given.
/// </summary>
public delegate void TimerEndHandle(params object[] args);
