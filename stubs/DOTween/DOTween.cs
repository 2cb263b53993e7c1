// Stand-in for DOTween's DOTween class (DG.Tweening): makes sequences and runs every tween on the
// frame loop.
using System.Collections.Generic;

namespace DG.Tweening
{
    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            running.Add(s);
            return s;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in running.ToArray())
            {
                if (t.Tick(deltaTime))
                    running.Remove(t);
            }
        }
    }
}
