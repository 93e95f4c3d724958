// Stand-in for DOTween's tween objects (DG.Tweening.Tween, Tweener) and its static DOTween class.
// Tweens are advanced once per frame from StandIn.Engine.TweenStep by Time.deltaTime; a tween reads its
// start value when it starts, moves to its end value over its duration with its ease, runs OnComplete
// once at the end and is then killed (auto-kill). A tween whose target object has been destroyed is
// killed silently. StandIn.Engine.Resetting drops every tween.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public object target;
        public TweenCallback onComplete;

        internal float duration;
        internal float elapsed;             // time played
        internal Ease ease;
        internal float overshootOrAmplitude = 1.70158f;
        internal float period;
        internal bool isPlaying = true;
        internal bool started;
        internal bool isComplete;
        internal bool killed;

        // Frames add up 1/60 s steps in float: a tween ends on the frame that reaches its duration
        // within this much, as a tween of 1 s ends after 60 frames.
        internal const float Epsilon = 1e-4f;

        internal Tween(Ease defaultEase) { ease = defaultEase; }

        /// <summary>Reads the start values (called once, when the tween starts).</summary>
        internal abstract void Startup();

        /// <summary>Applies the tween at a position (0..duration).</summary>
        internal abstract void Apply(float position);

        internal float EasedFraction(float position)
        {
            float t = duration > 0f ? position / duration : 1f;
            return EaseCurves.Evaluate(ease, t, overshootOrAmplitude, period);
        }

        internal void DoStartup()
        {
            if (started) return;
            started = true;
            Startup();
        }

        /// <summary>One frame.</summary>
        internal void Update(float dt)
        {
            if (killed || !isPlaying || isComplete) return;
            if (!started)
            {
                DoStartup();
                if (killed) return;
            }
            elapsed += dt;
            bool done = elapsed >= duration - Epsilon;
            if (done) elapsed = duration;
            Apply(elapsed);
            if (done && !killed) Finish();
        }

        /// <summary>Marks the tween complete, runs OnComplete once, and kills it.</summary>
        internal void Finish()
        {
            if (isComplete) return;
            isComplete = true;
            isPlaying = false;
            DOTween.Invoke(onComplete);
            DoKill();
        }

        internal void DoComplete()
        {
            if (killed || isComplete) return;
            if (!started) DoStartup();
            if (killed) return;
            elapsed = duration;
            Apply(elapsed);
            if (killed) return;
            Finish();
        }

        internal void DoKill()
        {
            if (killed) return;
            killed = true;
            isPlaying = false;
            TweenManager.Remove(this);
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener() : base(Ease.OutQuad) { }
    }

    /// <summary>A tween of one value through a getter and a setter (every DOTween.To and DO* shortcut).</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly T endValue;
        readonly Func<T, T, float, T> lerp;     // unclamped: a + (b - a) * t
        internal Func<T, T, T> fixEnd;           // adjusts the end from the start (shortest rotation)
        internal Func<T, T> snap;                // rounds to whole numbers when snapping
        T startValue, finalValue;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override void Startup()
        {
            startValue = getter();
            finalValue = fixEnd != null ? fixEnd(startValue, endValue) : endValue;
        }

        internal override void Apply(float position)
        {
            T v = lerp(startValue, finalValue, EasedFraction(position));
            if (snap != null) v = snap(v);
            setter(v);
        }
    }

    /// <summary>A shake: random offsets around the start value, fading to it (DOShakeRotation).</summary>
    internal sealed class ShakeTweener : Tweener
    {
        readonly DOGetter<Vector3> getter;
        readonly DOSetter<Vector3> setter;
        readonly Vector3 strength;
        readonly int vibrato;
        readonly float randomness;
        readonly bool fadeOut;
        Vector3 start;
        Vector3[] points;
        static readonly System.Random random = new System.Random(12345);

        internal ShakeTweener(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut)
        {
            this.getter = getter;
            this.setter = setter;
            this.duration = duration;
            this.strength = strength;
            this.vibrato = vibrato;
            this.randomness = randomness;
            this.fadeOut = fadeOut;
        }

        internal override void Startup()
        {
            start = getter();
            int n = Math.Max(2, (int)(vibrato * duration));
            points = new Vector3[n + 1];
            float sign = 1f;
            for (int i = 0; i < n; i++)
            {
                float decay = fadeOut ? 1f - (float)i / n : 1f;
                float spread = Math.Min(randomness, 180f) / 180f;
                Vector3 d = new Vector3(
                    strength.x * sign * (1f - spread * (float)random.NextDouble()),
                    strength.y * sign * (1f - spread * (float)random.NextDouble()),
                    strength.z * sign * (1f - spread * (float)random.NextDouble()));
                points[i] = start + d * decay;
                sign = -sign;
            }
            points[n] = start;
        }

        internal override void Apply(float position)
        {
            float e = EasedFraction(position);
            if (e >= 1f) { setter(start); return; }
            float f = e * (points.Length - 1);
            int i = (int)f;
            Vector3 a = i == 0 ? start : points[i - 1];
            Vector3 b = points[i];
            setter(Vector3.LerpUnclamped(a, b, f - i));
        }
    }

    /// <summary>The list of live tweens, advanced from StandIn.Engine.TweenStep.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween t)
        {
            if (!hooked)
            {
                hooked = true;
                StandIn.Engine.TweenStep += Step;
                StandIn.Engine.Resetting += Clear;
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t) { tweens.Remove(t); }

        /// <summary>Kills every live tween of the target (completing each first if asked) and counts them.</summary>
        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed || t.target != target) continue;
                t.Kill(complete);
                count++;
            }
            return count;
        }

        static void Step()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.target is UnityEngine.Object o && o == null)
                {
                    t.DoKill();
                    continue;
                }
                t.Update(Time.deltaTime);
            }
        }

        internal static void Clear()
        {
            foreach (Tween t in tweens) t.killed = true;
            tweens.Clear();
        }
    }

    public static class DOTween
    {
        internal static void Invoke(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { StandIn.Engine.LogException(e); }
        }

        internal static ValueTweener<T> Create<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, object target)
        {
            var t = new ValueTweener<T>(getter, setter, endValue, duration, lerp) { target = target };
            TweenManager.Add(t);
            return t;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => ShortcutExtensions.Float(getter, setter, endValue, duration, null);
    }
}
