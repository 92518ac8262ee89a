// Stand-in for DOTween (DG.Tweening): the extension methods that set up tweens and sequences
// (TweenSettingsExtensions), control them (TweenExtensions) and tween Transforms, Components and
// Materials (ShortcutExtensions). Shortcuts read their start value when the tween starts; their
// target is the tweened object, so DOKill/DOTween.Kill on it finds them.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && !t.started) t.delay = delay; return t; }
        public static T SetId<T>(this T t, object objectId) where T : Tween { if (t != null) t.id = objectId; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null) t.independent = isIndependentUpdate; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { if (t != null && !t.started) t.relative = isRelative; return t; }

        /// <summary>loops -1 is infinite.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null || t.started) return t;
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.Insert(s.duration, t); return s; }
        /// <summary>Inserts at the time of the last appended or joined tween.</summary>
        public static Sequence Join(this Sequence s, Tween t) { s.Insert(s.lastInsert, t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.lastInsert = s.duration; s.duration += interval; return s; }
        public static Sequence PrependInterval(this Sequence s, float interval) { s.Prepend(interval); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.InsertCallback(s.duration, callback); return s; }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { s.InsertCallback(atPosition, callback); return s; }
    }

    public static class TweenExtensions
    {
        /// <summary>Kills the tween (completing it first if asked); a null or dead tween is ignored, as in DOTween.</summary>
        public static void Kill(this Tween t, bool complete = false) => t?.DoKill(complete);
        public static T Play<T>(this T t) where T : Tween { if (t != null && t.active) t.playing = true; return t; }
        public static bool IsActive(this Tween t) => t != null && t.active;
        public static bool IsPlaying(this Tween t) => t != null && t.active && t.playing && !t.complete;

        public static float ElapsedPercentage(this Tween t, bool includeLoops = true)
        {
            if (t == null || !t.active) return 0;
            if (includeLoops && t.loops >= 0)
                return t.FullDuration <= 0 ? (t.complete ? 1 : 0) : (float) Math.Min(1, t.position / t.FullDuration);
            if (t.duration <= 0) return t.complete ? 1 : 0;
            double p = t.position % t.duration;
            return t.complete || p == 0 && t.position > 0 ? 1 : (float) (p / t.duration);
        }

        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new TweenWait(t);
    }

    public static class ShortcutExtensions
    {
        static Vector3 Snap(Vector3 v, bool snapping) => snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;

        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.Create(() => target.position, v => target.position = Snap(v, snapping), endValue, duration, target);

        public static TweenerCore<float> DOMoveX(this Transform target, float endValue, float duration) =>
            DOTween.Create(() => target.position.x, x => { var p = target.position; p.x = x; target.position = p; }, endValue, duration, target);

        public static TweenerCore<Vector3> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.Create(() => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration, target);

        public static TweenerCore<float> DOLocalMoveX(this Transform target, float endValue, float duration) =>
            DOTween.Create(() => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration, target);

        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Create(() => target.localScale, v => target.localScale = v, endValue, duration, target);

        public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        /// <summary>Tweens the world Euler angles; Fast takes the short way round each axis, FastBeyond360 the literal difference.</summary>
        public static TweenerCore<Vector3> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var t = DOTween.Create(() => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, target);
            if (mode == RotateMode.Fast)
                t.onSetup = c =>
                {
                    var d = c.endValue - c.startValue;
                    c.endValue = c.startValue + new Vector3(Wrap(d.x), Wrap(d.y), Wrap(d.z));
                };
            return t;
        }

        static float Wrap(float a) { a %= 360; return a > 180 ? a - 360 : a < -180 ? a + 360 : a; }

        /// <summary>Scale kicks towards start + punch and oscillates back (vibrato half-waves, the backswing times
        /// elasticity), damped to end at the start scale.</summary>
        public static TweenerCore<Vector3> DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            var t = DOTween.Create(() => target.localScale, v => target.localScale = v, punch, duration, target);
            // This stub draws the punch as a damped sine of the eased time k, while DOTween tweens
            // through an array of computed keyframes. For example, with vibrato 10 and elasticity
            // 1, k = 0.05 gives sin(0.5π) = 1 times 0.95, so 0.95 of the punch is added to the
            // start scale.
            t.lerp = (s, p, k) =>
            {
                float w = Mathf.Sin(k * Mathf.PI * Math.Max(1, vibrato));
                if (w < 0) w *= Mathf.Clamp01(elasticity);
                return s + p * (w * (1 - k));
            };
            return t;
        }

        /// <summary>Deterministic shake: each axis oscillates by up to strength with its own phase, fading to the start scale.</summary>
        public static TweenerCore<Vector3> DOShakeScale(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90)
        {
            var t = DOTween.Create(() => target.localScale, v => target.localScale = v, new Vector3(strength, strength, strength), duration, target);
            // This stub ignores the randomness argument, unlike DOTween's shake, which picks
            // random directions. The axes follow sines offset by 2.1 and 4.2 radians, so the same
            // inputs always give the same shake.
            t.lerp = (s, m, k) =>
            {
                float a = k * Mathf.PI * Math.Max(1, vibrato), f = 1 - k;
                return s + new Vector3(m.x * Mathf.Sin(a) * f, m.y * Mathf.Sin(a + 2.1f) * f, m.z * Mathf.Sin(a + 4.2f) * f);
            };
            t.ease = Ease.Linear;
            return t;
        }

        /// <summary>A sequence (linear inside; its own ease applies to the whole) moving to endValue in numJumps hops of height jumpPower.</summary>
        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            var move = DOTween.Create(() => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration, target);
            move.ease = Ease.Linear;
            // DOTween builds a jump from separate tweens for the ground path and the up and down
            // hops. Here one tween adds jumpPower times |sin(kπ·numJumps)| to the straight line.
            // With 2 jumps, the height is jumpPower at k = 0.25 and 0.75, and zero at 0, 0.5 and
            // 1.
            move.lerp = (s, e, k) => Vector3.LerpUnclamped(s, e, k) + Vector3.up * (jumpPower * Mathf.Abs(Mathf.Sin(k * Mathf.PI * Math.Max(1, numJumps))));
            var seq = DOTween.Sequence();
            seq.target = target;
            return seq.Append(move);
        }

        public static TweenerCore<Color> DOColor(this Material target, Color endValue, float duration) =>
            DOTween.Create(() => target.color, c => target.color = c, endValue, duration, target);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOComplete(this Component target, bool withCallbacks = false) => DOTween.Complete(target, withCallbacks);
    }
}
