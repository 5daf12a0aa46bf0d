/*
 * Base for small time-driven UI effects. Subclasses keep a TweenVar, add up time in Update and
 * read an interpolation value from it. Move lerps a position between its first and end points by
 * the tween's 0-to-1 output over duration.
 */
using Holoville.HOTween;
using UnityEngine;

public abstract class UIEffectBase
{
    protected TweenVar tween;
    protected float duration;
    protected float time;
    protected float interpolation;
    bool enabled;
    public UIEffectBase(float duration)
    {
        this.duration = duration;
    }
    public abstract void Update();
    public virtual void Play()
    {
        enabled = true;
    }
}
public class Move : UIEffectBase
{
    Transform obj;
    Vector3 first;
    Vector3 end;
    Vector3 pos;
    public Move(Transform obj, float duration)
        : base(duration)
    {
        this.obj = obj;
        tween = new TweenVar(0, 1, duration);
    }
    /// <summary>
    /// The owner must call this every frame. time grows by Time.deltaTime, and pos follows the
    /// eased value.
    /// </summary>
    public override void Update()
    {
        time += Time.deltaTime;
        interpolation = tween.Update(time);
        pos = Vector3.Lerp(first, end, interpolation);
    }
    public void Play(Vector3 start, Vector3 end)
    {
        this.first = pos;
    }
}
