using UnityEngine;

/// <summary>
/// What an animation sequence plays: the object whose Animator plays it, its steps, and the event
/// called as each step starts (by the step's index; either may be null).
/// </summary>
public class CgAnimInfo
{
    internal readonly GameObject obj;
    internal readonly AniData[] anims;
    internal readonly CgEventHandle[] events;

    public CgAnimInfo(GameObject obj, AniData[] anims, CgEventHandle[] events)
    {
        this.obj = obj;
        this.anims = anims ?? new AniData[0];
        this.events = events ?? new CgEventHandle[0];
    }
}
