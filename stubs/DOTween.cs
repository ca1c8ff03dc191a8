// Stand-in for DOTween (DG.Tweening), which NuGet does not serve: nothing is animated, each tween sets its end value at once.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { OutBack }

    public enum LoopType { Yoyo }

    public class Tweener
    {
        /// <summary>
        /// Ease and loop settings are ignored here, while in DOTween they shape and repeat the
        /// tween.
        /// </summary>
        public Tweener SetEase(Ease ease) => this;
        public Tweener SetLoops(int loops, LoopType loopType) => this;
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            target.localScale = Vector3.one * endValue;
            return new Tweener();
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            target.color = target.color with { a = endValue };
            return new Tweener();
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            target.alpha = endValue;
            return new Tweener();
        }

        public static void DOKill(this Transform target) { }
    }
}
