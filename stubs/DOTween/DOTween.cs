// Stand-in for the DOTween tweening library (not served here): tweens move their value each engine frame
// over their duration, on the usual ease curves, and land on the end value.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, InBack, InOutSine, InOutQuint, OutElastic }
    public enum RotateMode { Fast, FastBeyond360 }
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public class Tween
    {
        internal object target;
        internal float duration, elapsed, param = float.NaN;
        internal Ease ease = Ease.OutQuad;
        internal Action<float> apply;
        internal TweenCallback onupdate;

        internal float curve(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InBack:
                    var s = float.IsNaN(param) ? 1.70158f : param;
                    return t * t * ((s + 1) * t - s);
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * t) - 1) / 2;
                case Ease.InOutQuint: return t < 0.5f ? 16 * t * t * t * t * t : 1 - MathF.Pow(-2 * t + 2, 5) / 2;
                case Ease.OutElastic:
                    if (t <= 0 || t >= 1) return t;
                    var amp = float.IsNaN(param) || param < 1 ? 1 : param;
                    var shift = 0.3f / (2 * MathF.PI) * MathF.Asin(1 / amp);
                    return amp * MathF.Pow(2, -10 * t) * MathF.Sin((t - shift) * 2 * MathF.PI / 0.3f) + 1;
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        internal void set(float t)
        {
            apply(curve(t));
            onupdate?.Invoke();
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static List<Tween> tweens = new List<Tween>();

        internal static Tweener make(object target, float duration, Action<float> apply)
        {
            var t = new Tweener { target = target, duration = duration, apply = apply };
            tweens.Add(t);
            return t;
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            var from = getter();
            return make(setter, duration, e => setter((int)Math.Round(from + (endValue - from) * e)));
        }

        public static int Kill(object target, bool complete = false)
        {
            var hit = tweens.FindAll(t => t.target == target);
            foreach (var t in hit)
            {
                tweens.Remove(t);
                if (complete) t.set(1);
            }
            return hit.Count;
        }

        internal static void update(float deltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!tweens.Contains(t)) continue;
                if (t.target is Component c && !c)
                {
                    tweens.Remove(t);
                    continue;
                }
                t.elapsed += deltaTime;
                var p = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
                if (p >= 1) tweens.Remove(t);
                t.set(p);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease, float overshoot = float.NaN) where T : Tween
        {
            t.ease = ease;
            t.param = overshoot;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onupdate = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static float mix(float a, float b, float e) { return a + (b - a) * e; }
        static Color mix(Color a, Color b, float e) { return new Color(mix(a.r, b.r, e), mix(a.g, b.g, e), mix(a.b, b.b, e), mix(a.a, b.a, e)); }
        static Vector3 mix(Vector3 a, Vector3 b, float e) { return a + (b - a) * e; }

        public static Tweener DOFade(this Graphic g, float end, float duration)
        {
            var from = g.color.a;
            return DOTween.make(g, duration, e => { var c = g.color; c.a = mix(from, end, e); g.color = c; });
        }

        public static Tweener DOFade(this SpriteRenderer s, float end, float duration)
        {
            var from = s.color.a;
            return DOTween.make(s, duration, e => { var c = s.color; c.a = mix(from, end, e); s.color = c; });
        }

        public static Tweener DOFade(this CanvasGroup g, float end, float duration)
        {
            var from = g.alpha;
            return DOTween.make(g, duration, e => g.alpha = mix(from, end, e));
        }

        public static Tweener DOColor(this Graphic g, Color end, float duration)
        {
            var from = g.color;
            return DOTween.make(g, duration, e => g.color = mix(from, end, e));
        }

        public static Tweener DOColor(this SpriteRenderer s, Color end, float duration)
        {
            var from = s.color;
            return DOTween.make(s, duration, e => s.color = mix(from, end, e));
        }

        public static Tweener DOColor(this Camera c, Color end, float duration)
        {
            var from = c.backgroundColor;
            return DOTween.make(c, duration, e => c.backgroundColor = mix(from, end, e));
        }

        public static Tweener DOScale(this Transform t, float end, float duration)
        {
            var from = t.localScale;
            return DOTween.make(t, duration, e => t.localScale = mix(from, new Vector3(end, end, end), e));
        }

        public static Tweener DOMove(this Transform t, Vector3 end, float duration)
        {
            var from = t.position;
            return DOTween.make(t, duration, e => t.position = mix(from, end, e));
        }

        /// <summary>
        /// This stub ignores mode and eases each Euler angle straight from start to end. DOTween's
        /// Fast mode takes the shortest way round, and FastBeyond360 lets a turn pass 360 degrees.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
        {
            var from = t.localEulerAngles;
            return DOTween.make(t, duration, e => t.localEulerAngles = mix(from, end, e));
        }

        public static Tweener DOBlendableMoveBy(this Transform t, Vector3 by, float duration)
        {
            var done = 0f;
            return DOTween.make(t, duration, e => { t.position = t.position + by * (e - done); done = e; });
        }

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 end, float duration)
        {
            var from = t.anchoredPosition;
            return DOTween.make(t, duration, e => t.anchoredPosition = mix(from, end, e));
        }

        public static Tweener DOSizeDelta(this RectTransform t, Vector2 end, float duration)
        {
            var from = t.sizeDelta;
            return DOTween.make(t, duration, e => t.sizeDelta = mix(from, end, e));
        }

        /// <summary>
        /// This stub ignores randomness and snapping and shakes along a fixed sine and cosine path
        /// that shrinks to nothing, whereas DOTween's shake picks random directions.
        /// </summary>
        public static Tweener DOShakeAnchorPos(this RectTransform t, float duration, Vector2 strength, int vibrato, float randomness, bool snapping)
        {
            var from = t.anchoredPosition;
            return DOTween.make(t, duration, e => t.anchoredPosition = e >= 1 ? from
                : from + new Vector2(strength.x * MathF.Sin(e * vibrato * MathF.PI), strength.y * MathF.Cos(e * vibrato * MathF.PI)) * (1 - e));
        }

        public static int DOKill(this Component t, bool complete = false) { return DOTween.Kill(t, complete); }

        public static int DOComplete(this Component t) { return DOTween.Kill(t, true); }
    }
}
