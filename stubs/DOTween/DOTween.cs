// Stand-in for DOTween (DG.Tweening): the DOTween manager (To, Sequence, Kill, IsTweening,
// defaultAutoKill), DOVirtual and the Ease curves. Top-level tweens live in one list; Update steps
// them once a frame (Engine.Frame), Reset drops them (Engine.Reset).
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static bool defaultAutoKill = true;
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static TweenerCore<T> Create<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, object target = null)
        {
            var t = new TweenerCore<T> { getter = getter, setter = setter, endValue = endValue, duration = duration, target = target };
            tweens.Add(t);
            return t;
        }

        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => Create(getter, setter, endValue, duration);
        public static TweenerCore<int> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) => Create(getter, setter, endValue, duration);
        public static TweenerCore<Vector2> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) => Create(getter, setter, endValue, duration);
        public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) => Create(getter, setter, endValue, duration);
        public static TweenerCore<float> To(DOSetter<float> setter, float startValue, float endValue, float duration) => Create(() => startValue, setter, endValue, duration);

        public static Sequence Sequence()
        {
            var s = new Sequence();
            tweens.Add(s);
            return s;
        }

        static bool Match(Tween t, object targetOrId) =>
            targetOrId != null && (ReferenceEquals(t.target, targetOrId) || ReferenceEquals(t.id, targetOrId)
                                   || !(targetOrId is UnityEngine.Object) && targetOrId.Equals(t.id));

        /// <summary>Kills the tweens with this id or target (completing them first if asked); returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            var list = tweens.Where(t => t.active && Match(t, targetOrId)).ToList();
            foreach (var t in list) t.DoKill(complete);
            return list.Count;
        }

        internal static int Complete(object targetOrId, bool withCallbacks)
        {
            var list = tweens.Where(t => t.active && !t.complete && t.loops >= 0 && Match(t, targetOrId)).ToList();
            foreach (var t in list) t.DoComplete(withCallbacks);
            return list.Count;
        }

        public static bool IsTweening(object targetOrId) => tweens.Any(t => t.active && Match(t, targetOrId));

        internal static void Update()
        {
            foreach (var t in tweens.ToList())
            {
                if (!t.active || !t.playing || t.complete) continue;
                if (t.TargetGone()) { t.DoKill(false, true); continue; }
                t.Advance(t.independent ? Time.unscaledDeltaTime : Time.deltaTime);
                if (t.active && t.complete && t.autoKill) t.DoKill(false);
            }
        }

        internal static void Reset()
        {
            foreach (var t in tweens) t.active = t.playing = false;
            tweens.Clear();
            defaultAutoKill = true;
        }
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after delay seconds; by default in unscaled time, as in DOTween.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var s = DOTween.Sequence();
            s.duration = Math.Max(0, delay);
            s.onStepComplete = callback;
            s.independent = ignoreTimeScale;
            return s;
        }

        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate) =>
            DOTween.Create(() => from, v => onVirtualUpdate(v), to, duration);

        public static Tweener Color(Color from, Color to, float duration, TweenCallback<Color> onVirtualUpdate) =>
            DOTween.Create(() => from, v => onVirtualUpdate(v), to, duration);
        /// <summary>The eased value between from and to at lifetimePercentage (0..1) of the way.</summary>
        public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType) =>
            from + (to - from) * Easing.Evaluate(easeType, lifetimePercentage);
    }

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash,
        /// <summary>Not in DOTween; UIGridManager.cs:143 names it. Played as InBounce.</summary>
        BounceIn
    }

    /// <summary>The standard (Penner) curves, 0 at t=0 and 1 at t=1. Flash eases are approximated: the
    /// matching Quad curve dimmed back to the start twice on the way.</summary>
    static class Easing
    {
        const float Pi = (float) Math.PI, S = 1.70158f;

        static float Sin(float x) => (float) Math.Sin(x);
        static float Cos(float x) => (float) Math.Cos(x);
        static float Pow(float x, float p) => (float) Math.Pow(x, p);
        static float Sqrt(float x) => (float) Math.Sqrt(Math.Max(0, x));
        static float In(float t, int n) => Pow(t, n);
        static float Out(float t, int n) => 1 - Pow(1 - t, n);
        static float InOut(float t, int n) => t < 0.5f ? 0.5f * Pow(2 * t, n) : 1 - 0.5f * Pow(2 - 2 * t, n);

        static float OutBounce(float t)
        {
            const float k = 7.5625f, d = 2.75f;
            if (t < 1 / d) return k * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
            t -= 2.625f / d;
            return k * t * t + 0.984375f;
        }

        static float InBounce(float t) => 1 - OutBounce(1 - t);
        static float Flash(float b, float t) => b * (0.5f + 0.5f * Cos(4 * Pi * t));

        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            // The back and elastic curves use fixed constants: overshoot 1.70158 and a period of
            // 0.3, or 0.45 for InOutElastic. These are DOTween's default values, but this stub's
            // Evaluate takes no overshoot, amplitude or period, so values that DOTween's SetEase
            // overloads would pass can't reach these curves.
            const float p = 0.3f, sp = p / 4, p2 = 0.45f, sp2 = p2 / 4, s2 = S * 1.525f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - Cos(t * Pi / 2);
                case Ease.OutSine: return Sin(t * Pi / 2);
                case Ease.InOutSine: return -0.5f * (Cos(Pi * t) - 1);
                case Ease.InQuad: return In(t, 2);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return In(t, 3);
                case Ease.OutCubic: return Out(t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return In(t, 4);
                case Ease.OutQuart: return Out(t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return In(t, 5);
                case Ease.OutQuint: return Out(t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return 1 - Pow(2, -10 * t);
                case Ease.InOutExpo: return t < 0.5f ? 0.5f * Pow(2, 20 * t - 10) : 1 - 0.5f * Pow(2, -20 * t + 10);
                case Ease.InCirc: return 1 - Sqrt(1 - t * t);
                case Ease.OutCirc: return Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc: return t < 0.5f ? 0.5f * (1 - Sqrt(1 - 4 * t * t)) : 0.5f * (Sqrt(1 - (2 * t - 2) * (2 * t - 2)) + 1);
                case Ease.InElastic: return -(Pow(2, 10 * (t - 1)) * Sin((t - 1 - sp) * 2 * Pi / p));
                case Ease.OutElastic: return Pow(2, -10 * t) * Sin((t - sp) * 2 * Pi / p) + 1;
                case Ease.InOutElastic:
                    {
                        float u = 2 * t - 1;
                        return u < 0 ? -0.5f * Pow(2, 10 * u) * Sin((u - sp2) * 2 * Pi / p2)
                                     : 0.5f * Pow(2, -10 * u) * Sin((u - sp2) * 2 * Pi / p2) + 1;
                    }
                case Ease.InBack: return t * t * ((S + 1) * t - S);
                case Ease.OutBack: { float u = t - 1; return u * u * ((S + 1) * u + S) + 1; }
                case Ease.InOutBack:
                    {
                        float u = 2 * t;
                        if (u < 1) return 0.5f * (u * u * ((s2 + 1) * u - s2));
                        u -= 2;
                        return 0.5f * (u * u * ((s2 + 1) * u + s2) + 2);
                    }
                case Ease.InBounce: case Ease.BounceIn: return InBounce(t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? 0.5f * InBounce(2 * t) : 0.5f * OutBounce(2 * t - 1) + 0.5f;
                case Ease.Flash: return Flash(t, t);
                case Ease.InFlash: return Flash(In(t, 2), t);
                case Ease.OutFlash: return Flash(Out(t, 2), t);
                case Ease.InOutFlash: return Flash(InOut(t, 2), t);
                // Unset and OutQuad both end up here and get the OutQuad curve. In DOTween, Unset
                // takes DOTween.defaultEaseType, which is OutQuad unless it is changed; this stub
                // has no such setting, so Unset is always OutQuad.
                default: return Out(t, 2);
            }
        }
    }
}
