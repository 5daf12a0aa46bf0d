// Stand-in for HOTween (the tweening library): HOTween.To, its TweenParms and the Tweener it returns, ticked by the engine's frames.
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}

namespace Holoville.HOTween
{
    public class HOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        // The stand-in engine raises frameTweens once a frame, after Update.
        static HOTween() => Engine.frameTweens += dt => System.Array.ForEach(tweens.ToArray(), t => t.Advance(dt));

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            Tweener tweener = new Tweener(target, duration, parms);
            tweens.Add(tweener);
            return tweener;
        }
    }

    /// <summary>A tween's settings, chained.</summary>
    public class TweenParms
    {
        internal readonly List<(string name, object end, bool relative)> props = new List<(string, object, bool)>();
        internal EaseType easeType = EaseType.EaseOutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool autoKill = true;
        internal float delay;
        internal TweenDelegate.TweenCallback onComplete;

        public TweenParms Prop(string propName, object endVal, bool isRelative = false)
        {
            props.RemoveAll(p => p.name == propName);
            props.Add((propName, endVal, isRelative));
            return this;
        }

        public TweenParms NewProp(string propName, object endVal, bool isRelative = false)
        {
            props.Clear();
            return Prop(propName, endVal, isRelative);
        }

        public TweenParms Ease(EaseType easeType)
        {
            this.easeType = easeType;
            return this;
        }

        public TweenParms Loops(int loops, LoopType loopType = LoopType.Restart)
        {
            this.loops = loops == 0 ? 1 : loops;
            this.loopType = loopType;
            return this;
        }

        public TweenParms AutoKill(bool active)
        {
            autoKill = active;
            return this;
        }

        public TweenParms Delay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback function)
        {
            onComplete = function;
            return this;
        }
    }

    /// <summary>One tween of float, Vector3 or Color members (relative ones Vector3); killed when its target is destroyed.</summary>
    public class Tweener
    {
        sealed class Channel
        {
            internal MemberInfo member;
            internal object given, start, end;
            internal bool relative;
        }

        readonly object target;
        readonly float duration;
        readonly TweenParms parms;
        readonly List<Channel> channels = new List<Channel>();
        float delayLeft, elapsed;
        bool started, paused, complete, killed;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            this.target = target;
            this.duration = duration;
            this.parms = parms;
            delayLeft = parms.delay;
            foreach ((string name, object end, bool relative) in parms.props)
            {
                MemberInfo member = Bind(target.GetType(), name);
                if (member == null)
                {
                    Debug.LogWarning("HOTween: " + target.GetType().Name + " has no field or property " + name);
                }
                else
                {
                    channels.Add(new Channel { member = member, given = end, relative = relative });
                }
            }
        }

        bool Alive => !(target is Object o) || o != null;

        public void Pause() => paused = true;

        public void Restart()
        {
            if (killed)
            {
                return;
            }
            elapsed = 0f;
            delayLeft = parms.delay;
            paused = complete = false;
            if (started && Alive)
            {
                Write(0f);
            }
        }

        public void Kill()
        {
            killed = true;
            HOTween.tweens.Remove(this);
        }

        internal void Advance(float deltaTime)
        {
            if (killed || !Alive)
            {
                Kill();
                return;
            }
            if (paused || complete)
            {
                return;
            }
            if (delayLeft > 0f)
            {
                delayLeft -= deltaTime;
                if (delayLeft > 0f)
                {
                    return;
                }
                deltaTime = -delayLeft;
            }
            if (!started)
            {
                started = true;
                foreach (Channel c in channels)
                {
                    c.start = Get(c.member);
                    c.end = c.relative ? (Vector3)c.start + (Vector3)c.given : c.given;
                }
            }
            elapsed += deltaTime;
            bool yoyo = parms.loopType == LoopType.Yoyo;
            if (parms.loops > 0 && elapsed >= duration * parms.loops)
            {
                Write(yoyo && parms.loops % 2 == 0 ? 0f : 1f);
                complete = true;
                parms.onComplete?.Invoke();
                if (parms.autoKill)
                {
                    Kill();
                }
                return;
            }
            int loop = (int)(elapsed / duration);
            float progress = (elapsed - loop * duration) / duration;
            Write(yoyo && loop % 2 == 1 ? 1f - progress : progress);
        }

        void Write(float progress)
        {
            float t = EaseFunctions.Apply(parms.easeType, progress);
            foreach (Channel c in channels)
            {
                object value = progress >= 1f ? c.end : progress <= 0f ? c.start : c.start switch
                {
                    Vector3 v => Vector3.LerpUnclamped(v, (Vector3)c.end, t),
                    Color col => col + ((Color)c.end - col) * t,
                    _ => Mathf.LerpUnclamped((float)c.start, System.Convert.ToSingle(c.end), t),
                };
                if (c.member is FieldInfo f)
                {
                    f.SetValue(target, value);
                }
                else
                {
                    ((PropertyInfo)c.member).SetValue(target, value);
                }
            }
        }

        object Get(MemberInfo m) => m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);

        /// <summary>
        /// Only fields and read-write non-indexed properties of type float, Vector3 or Color bind
        /// in this stub, and a relative end value must be a Vector3. The real HOTween also tweens
        /// other types, such as int, Vector2 and Quaternion.
        /// </summary>
        static MemberInfo Bind(System.Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (BindingFlags f in new[] { flags, flags | BindingFlags.IgnoreCase })
            {
                foreach (MemberInfo m in type.GetMember(name, MemberTypes.Field | MemberTypes.Property, f))
                {
                    System.Type t = m is FieldInfo fi && !fi.IsInitOnly ? fi.FieldType : m is PropertyInfo p && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 ? p.PropertyType : null;
                    if (t == typeof(float) || t == typeof(Vector3) || t == typeof(Color))
                    {
                        return m;
                    }
                }
            }
            return null;
        }
    }
}
