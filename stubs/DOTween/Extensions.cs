// Stands in for DOTween's shortcut and settings extension methods (DG.Tweening).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener To(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration,
                          bool snapping = false, Func<float, Vector3> shape = null)
            => DOTween.Add(new Tweener { get = get, set = set, endValue = end, given = duration, snapping = snapping, shape = shape }, target);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => To(target, () => target.position, v => target.position = v, endValue, duration, snapping);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => To(target, () => new Vector3(target.position.x, 0, 0),
                  v => { var p = target.position; p.x = v.x; target.position = p; }, new Vector3(endValue, 0, 0), duration, snapping);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => To(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        // Swings the scale towards punch and back, vibrato swings a second, fading to the start scale;
        // elasticity (0 to 1) is how far the swings go past the start the other way.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            float swings = Math.Max(1, (int)(vibrato * duration)), back = Math.Clamp(elasticity, 0, 1);
            return To(target, () => target.localScale, v => target.localScale = v, punch, duration, false, p =>
            {
                float w = MathF.Sin(MathF.PI * swings * p) * (1 - p);
                return punch * (w < 0 ? w * back : w);
            });
        }

        // Moves the local position through random offsets within strength, vibrato a second, and back to the start;
        // each offset points roughly back against the last one, turned further the more randomness (degrees) there is.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10,
                                              float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            var points = new Vector3[n + 1];    // first and last stay at the start
            Vector3 dir = RandomDirection();
            for (int i = 1; i < n; i++)
            {
                dir = (-dir + RandomDirection() * (randomness / 90f)).normalized;
                float f = fadeOut ? 1 - (float)i / n : 1;
                points[i] = new Vector3(dir.x * strength.x, dir.y * strength.y, dir.z * strength.z) * f;
            }
            return To(target, () => target.localPosition, v => target.localPosition = v, Vector3.zero, duration, snapping, p =>
            {
                float f = p * n;
                int i = Math.Min((int)f, n - 1);
                return points[i] + (points[i + 1] - points[i]) * (f - i);
            });
        }

        static Vector3 RandomDirection()
            => new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)).normalized;

        // Adds each frame's change to the local position, so several of these stack.
        public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false)
        {
            Vector3 moved = Vector3.zero;
            return To(target, () => moved, v => { target.localPosition += v - moved; moved = v; }, byValue, duration, snapping);
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
            => To(target, () => new Vector3(target.color.a, 0, 0),
                  v => { var c = target.color; c.a = v.x; target.color = c; }, new Vector3(endValue, 0, 0), duration);

        public static Tweener DOFade(this Image target, float endValue, float duration)
            => To(target, () => new Vector3(target.color.a, 0, 0),
                  v => { var c = target.color; c.a = v.x; target.color = c; }, new Vector3(endValue, 0, 0), duration);

        // Kills the tweens started on this component or its transform; complete first jumps them to their end.
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T SetRelative<T>(this T t) where T : Tween => t.SetRelative(true);

        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { t.relative = isRelative; return t; }

        public static T SetSpeedBased<T>(this T t) where T : Tween => t.SetSpeedBased(true);

        public static T SetSpeedBased<T>(this T t, bool isSpeedBased) where T : Tween { t.speedBased = isSpeedBased; return t; }

        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        // The engine stand-in has no time scale, so every update type runs on the frame's time.
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween => t;

        public static T SetUpdate<T>(this T t, UpdateType updateType) where T : Tween => t;

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }

        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
