using UnityEngine;

/// <summary>
/// One step of a CgAnim: the clip, when it starts (ms) and its speed.
/// </summary>
public class AniData
{
    public float animTime;
    public float Speed;
    public CgAnimType cgAnimType;
}
