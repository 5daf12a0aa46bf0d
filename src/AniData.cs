/// <summary>
/// One step of a CgAnim: the clip, its start (ms) and speed.
/// </summary>
public class AniData
{
    public float animTime;
    public float Speed;
    public CgAnimType cgAnimType;
}
