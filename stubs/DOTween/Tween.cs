// Stand-in for DOTween (DG.Tweening): the tween types Tween, Tweener, TweenerCore<T> (DG.Tweening.Core)
// and Sequence, the callback and getter/setter delegates and the enums. A tween's timeline is its
// delay, then duration × loops; Goto puts it at a time on that timeline, sets its value (a sequence:
// its children's) and fires its callbacks. DOTween.Update (once a frame) moves the top-level tweens.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>A tween of one value of type T, read with a getter and written with a setter.</summary>
    public sealed class TweenerCore<T> : Tweener
    {
        static readonly Func<T, T, T> add, sub;
        static readonly Func<T, float, T> scale;

        internal DOGetter<T> getter;
        internal DOSetter<T> setter;
        internal T startValue, endValue, changeValue;
        internal bool hasFrom;
        /// <summary>Custom value curve (punch, shake, jump, text); such tweens ignore relative and incremental.</summary>
        internal Func<T, T, float, T> lerp;
        internal Action<TweenerCore<T>> onSetup;

        static TweenerCore()
        {
            // Only float, int, Vector2, Vector3 and Color get add, sub and scale in this stub,
            // while DOTween has plugins for more value types. For any other T the three delegates
            // stay null. Startup then skips relative handling and changeValue, and only a tween
            // with a lerp curve can render.
            object a = null, s = null, m = null;
            if (typeof(T) == typeof(float))
            {
                a = (Func<float, float, float>) ((x, y) => x + y);
                s = (Func<float, float, float>) ((x, y) => x - y);
                m = (Func<float, float, float>) ((x, k) => x * k);
            }
            else if (typeof(T) == typeof(int))
            {
                a = (Func<int, int, int>) ((x, y) => x + y);
                s = (Func<int, int, int>) ((x, y) => x - y);
                m = (Func<int, float, int>) ((x, k) => (int) Math.Round(x * (double) k));
            }
            else if (typeof(T) == typeof(Vector2))
            {
                a = (Func<Vector2, Vector2, Vector2>) ((x, y) => x + y);
                s = (Func<Vector2, Vector2, Vector2>) ((x, y) => x - y);
                m = (Func<Vector2, float, Vector2>) ((x, k) => x * k);
            }
            else if (typeof(T) == typeof(Vector3))
            {
                a = (Func<Vector3, Vector3, Vector3>) ((x, y) => x + y);
                s = (Func<Vector3, Vector3, Vector3>) ((x, y) => x - y);
                m = (Func<Vector3, float, Vector3>) ((x, k) => x * k);
            }
            else if (typeof(T) == typeof(Color))
            {
                a = (Func<Color, Color, Color>) ((x, y) => x + y);
                s = (Func<Color, Color, Color>) ((x, y) => x - y);
                m = (Func<Color, float, Color>) ((x, k) => x * k);
            }
            add = (Func<T, T, T>) a;
            sub = (Func<T, T, T>) s;
            scale = (Func<T, float, T>) m;
        }

        internal TweenerCore() { }

        /// <summary>Plays from fromValue to the end value; the target takes fromValue at once.</summary>
        public TweenerCore<T> From(T fromValue)
        {
            if (!active || started) return this;
            startValue = fromValue;
            hasFrom = true;
            setter(fromValue);
            return this;
        }

        internal override void Startup()
        {
            if (!hasFrom) startValue = getter();
            bool plain = lerp == null && add != null;
            if (relative && plain) endValue = add(startValue, endValue);
            if (plain) changeValue = sub(endValue, startValue);
            onSetup?.Invoke(this);
        }

        internal override void Render(double t, bool internalCallbacks)
        {
            Locate(t, out int loop, out float frac);
            float e = Easing.Evaluate(ease, frac);
            if (lerp != null) { setter(lerp(startValue, endValue, e)); return; }
            T a = startValue, b = endValue;
            if (loopType == LoopType.Incremental && loop > 0)
            {
                var off = scale(changeValue, loop);
                a = add(a, off);
                b = add(b, off);
            }
            setter(add(a, scale(sub(b, a), e)));
        }
    }
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360 }
    public enum ScrambleMode { None, All, Numerals }

    public abstract class Tween
    {
        public TweenCallback onComplete, onStepComplete, onUpdate;
        internal TweenCallback onStart, onKill;
        internal object id, target;
        internal Ease ease = Ease.OutQuad;
        internal float delay, duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool active = true, playing = true, started, complete, independent, relative;
        internal bool autoKill = DOTween.defaultAutoKill;
        internal Sequence parent;
        /// <summary>Time spent in the delay, and time along duration × loops after it.</summary>
        internal double delayElapsed, position;

        internal Tween() { }

        internal double FullDuration => loops < 0 ? double.PositiveInfinity : (double) duration * loops;

        internal abstract void Startup();
        internal abstract void Render(double t, bool internalCallbacks);
        internal virtual bool TargetGone() => target is UnityEngine.Object o && !o;

        /// <summary>Loop index and eased-free fraction (yoyo already turned back) at time t.</summary>
        internal void Locate(double t, out int loop, out float frac)
        {
            if (duration <= 0) { loop = Math.Max(loops, 1) - 1; frac = 1; }
            else
            {
                loop = (int) Math.Floor(t / duration);
                double p = t - (double) loop * duration;
                if (loops >= 0 && loop >= loops) { loop = loops - 1; p = duration; }
                frac = (float) Math.Min(1, p / duration);
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) frac = 1 - frac;
        }

        int StepsDone(double t) => t >= FullDuration ? loops : duration > 0 ? (int) Math.Floor(t / duration) : 0;

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Goes to time t after the delay, then OnStart (first time), OnUpdate, OnStepComplete, OnComplete.</summary>
        internal void Goto(double t, bool internalCallbacks)
        {
            double full = FullDuration;
            if (t > full - 1e-5) t = full;
            if (t < 0) t = 0;
            bool first = !started;
            double from = position;
            if (first)
            {
                started = true;
                Startup();
                Fire(onStart);
                if (!active) return;
            }
            else if (t == from) return;
            position = t;
            Render(t, internalCallbacks);
            if (!active) return;
            Fire(onUpdate);
            if (t > from || first)
            {
                int steps = StepsDone(t) - (first ? 0 : StepsDone(from));
                for (int i = 0; i < steps && active; i++) Fire(onStepComplete);
            }
            if (!active) return;
            if (t >= full && !complete)
            {
                complete = true;
                Fire(onComplete);
            }
            else if (t < full) complete = false;
        }

        /// <summary>
        /// Goto for calls from outside: an error in a getter or setter kills the tween, as DOTween's
        /// safe mode does; a target that is gone (a null reference) is only a warning there.
        /// </summary>
        internal void SafeGoto(double t, bool internalCallbacks)
        {
            try { Goto(t, internalCallbacks); }
            catch (Exception e)
            {
                if (e is NullReferenceException) Debug.LogWarning(e); else Debug.LogException(e);
                DoKill(false, true);
            }
        }

        internal void Advance(float dt)
        {
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay - 1e-6) return;
                dt = (float) (delayElapsed - delay);
            }
            SafeGoto(position + dt, true);
        }

        internal void DoComplete(bool withCallbacks)
        {
            if (!active || parent != null || loops < 0 || complete) return;
            SafeGoto(FullDuration, withCallbacks);
            if (active && complete && autoKill) DoKill(false);
        }

        internal void DoKill(bool completeFirst, bool silent = false)
        {
            if (!active || parent != null && !silent) return;
            if (completeFirst) { DoComplete(false); if (!active) return; }
            active = playing = false;
            DOTween.tweens.Remove(this);
            KillChildren();
            if (!silent) Fire(onKill);
        }

        internal virtual void KillChildren() { }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener() { }
    }

    public sealed class Sequence : Tween
    {
        /// <summary>Nested tweens and callbacks at their time in the sequence.</summary>
        internal readonly List<(float at, Tween tween, TweenCallback callback)> entries = new List<(float, Tween, TweenCallback)>();
        internal float lastInsert;
        double prevP = -1;
        int prevLoop = -1;

        internal Sequence() { ease = Ease.Linear; }

        internal void Insert(float at, Tween t)
        {
            if (t == null || !t.active || t.parent != null) return;
            DOTween.tweens.Remove(t);
            t.parent = this;
            if (t.loops < 0) t.loops = 1;
            entries.Add((at, t, null));
            lastInsert = at;
            duration = Math.Max(duration, at + t.delay + (float) t.FullDuration);
        }

        internal void InsertCallback(float at, TweenCallback callback)
        {
            entries.Add((at, null, callback));
            duration = Math.Max(duration, at);
        }

        internal void Prepend(float interval)
        {
            for (int i = 0; i < entries.Count; i++) entries[i] = (entries[i].at + interval, entries[i].tween, entries[i].callback);
            duration += interval;
            lastInsert += interval;
        }

        internal override void Startup() { }

        internal override bool TargetGone() => base.TargetGone() || entries.Any(e => e.tween != null && !e.tween.complete && e.tween.TargetGone());

        internal override void KillChildren()
        {
            foreach (var e in entries)
                if (e.tween != null) e.tween.DoKill(false, true);
        }

        internal override void Render(double t, bool internalCallbacks)
        {
            Locate(t, out int loop, out float frac);
            bool backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
            if (loop != prevLoop)
            {
                if (prevLoop >= 0)
                {
                    bool wasBack = loopType == LoopType.Yoyo && prevLoop % 2 == 1;
                    MoveTo(wasBack ? 0 : duration, internalCallbacks);
                    if (!active) return;
                }
                prevLoop = loop;
                if (!backwards) prevP = -1;
            }
            MoveTo(Easing.Evaluate(ease, frac) * (double) duration, internalCallbacks);
        }

        /// <summary>Moves the children to sequence time p and fires the callbacks passed on the way forward.</summary>
        void MoveTo(double p, bool internalCallbacks)
        {
            bool forward = p >= prevP;
            var list = entries.OrderBy(e => e.at).ToList();
            if (!forward) list.Reverse();
            foreach (var e in list)
            {
                if (!active) return;
                if (e.callback != null)
                {
                    if (internalCallbacks && forward && e.at > prevP && e.at <= p + 1e-5) Fire(e.callback);
                    continue;
                }
                var c = e.tween;
                if (!c.active) continue;
                double local = p - e.at - c.delay;
                if (!c.started && local < -1e-6) continue;
                double to = Math.Max(0, Math.Min(local, c.FullDuration));
                if (c.started && Math.Abs(to - c.position) < 1e-9) continue;
                c.Goto(to, internalCallbacks);
            }
            prevP = p;
        }
    }

    /// <summary>Waits until the tween is killed or complete (the engine's coroutines poll keepWaiting).</summary>
    sealed class TweenWait : CustomYieldInstruction
    {
        readonly Tween tween;
        public TweenWait(Tween tween) { this.tween = tween; }
        public override bool keepWaiting => tween.active && !tween.complete;
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>Only so that `using DG.Tweening.Plugins.Options;` (StarElement.cs, FillImageWithIcon.cs) resolves; nothing in it is called.</summary>
    struct NoOptions { }
}
