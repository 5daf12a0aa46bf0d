using UnityEngine;

/// <summary>
/// A CgAnim's object, its steps and the event of each step (by index; may be null).
/// </summary>
public class CgAnimInfo
{
    internal readonly GameObject obj;
    internal readonly AniData[] anims;
    internal readonly CgEventHandle[] events;

    public CgAnimInfo(GameObject obj, AniData[] anims, CgEventHandle[] events)
    {
        this.obj = obj;
        this.anims = anims;
        this.events = events;
    }
}
