// Stand-in for DOTween's Sequence (DG.Tweening): tweens that play one after another.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        readonly List<Tween> tweens = new List<Tween>();

        public Sequence Append(Tween t)
        {
            DOTween.running.Remove(t);
            tweens.Add(t);
            return this;
        }

        internal override bool Tick(float deltaTime)
        {
            while (tweens.Count > 0 && tweens[0].Tick(deltaTime))
            {
                tweens.RemoveAt(0);
                // Time left over when a tween ends is dropped here, and the next tween starts at
                // zero in the same frame. DOTween runs all the tweens of a sequence on one
                // timeline, so there the leftover time carries on.
                deltaTime = 0f;
            }
            return tweens.Count == 0;
        }
    }
}
