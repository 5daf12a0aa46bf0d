// Stand-in for HOTween (the tweening library): ease and loop types, the easing formulas and TweenVar.
using System;

namespace Holoville.HOTween
{
    public enum EaseType { Linear, EaseInSine, EaseInOutSine, EaseOutQuad, EaseInCubic }

    public enum LoopType { Restart, Yoyo }

    internal static class EaseFunctions
    {
        internal static float Apply(EaseType ease, double t) => t <= 0 ? 0f : t >= 1 ? 1f : (float)(ease switch
        {
            EaseType.EaseInSine => 1 - Math.Cos(t * Math.PI / 2),
            EaseType.EaseInOutSine => -(Math.Cos(Math.PI * t) - 1) / 2,
            EaseType.EaseOutQuad => 1 - (1 - t) * (1 - t),
            EaseType.EaseInCubic => t * t * t,
            _ => t,
        });
    }

    /// <summary>A float eased from startVal to endVal; Update takes the elapsed time.</summary>
    public class TweenVar
    {
        readonly float startVal;
        public float endVal;
        public float duration;
        public EaseType easeType;

        public TweenVar(float startVal, float endVal, float duration, EaseType easeType = EaseType.Linear)
        {
            this.startVal = startVal;
            this.endVal = endVal;
            this.duration = duration;
            this.easeType = easeType;
        }

        public float Update(float elapsed) => Math.Max(elapsed, 0f) >= duration ? endVal : startVal + (endVal - startVal) * EaseFunctions.Apply(easeType, elapsed / duration);
    }
}
