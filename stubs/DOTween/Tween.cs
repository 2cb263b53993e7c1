// Stand-in for DOTween's Tween (DG.Tweening): moves one value of a target to an end value over its
// duration, on the frame loop's scaled time, eased, with loops.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        readonly UnityEngine.Object target;
        readonly Func<float> getter;
        readonly Action<float> setter;
        readonly float endValue;
        readonly float duration;
        float startValue;
        float elapsed = -1f;
        Ease ease = Ease.OutQuad;
        int loops = 1;
        LoopType loopType;

        internal Tween()
        {
        }

        internal Tween(UnityEngine.Object target, Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            DOTween.running.Add(this);
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        /// <summary>
        /// Advances the tween and tells whether it has finished; a tween whose target is gone ends.
        /// </summary>
        internal virtual bool Tick(float deltaTime)
        {
            if (target == null)
                return true;
            if (elapsed < 0f)
            {
                startValue = getter();
                elapsed = 0f;
            }
            elapsed = Math.Min(elapsed + deltaTime, duration * loops);
            int loop = Math.Min((int)(elapsed / duration), loops - 1);
            float p = Math.Min((elapsed - loop * duration) / duration, 1f);
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                p = 1f - p;
            float e = ease == Ease.InOutCubic ? (p < 0.5f ? 4f * p * p * p : 1f - (float)Math.Pow(-2f * p + 2f, 3) / 2f) : 1f - (1f - p) * (1f - p);
            setter(startValue + (endValue - startValue) * e);
            return elapsed >= duration * loops;
        }
    }
}
