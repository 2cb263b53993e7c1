// Stand-in for DOTween's Transform shortcuts (DG.Tweening).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tween DOMoveX(this Transform target, float endValue, float duration)
        {
            return new Tween(target, () => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration);
        }

        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tween(target, () => target.localPosition.x, x => target.localPosition.x = x, endValue, duration);
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tween(target, () => target.localPosition.y, y => target.localPosition.y = y, endValue, duration);
        }
    }
}
