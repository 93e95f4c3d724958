// Stand-in for DOTween's tween objects (DG.Tweening.Tween, Tweener, Sequence) and its static DOTween
// class. Tweens are advanced once per frame from StandIn.Engine.TweenStep by Time.deltaTime (or
// Time.unscaledDeltaTime after SetUpdate(true)); a tween reads its start value when it starts (after its
// delay), moves to its end value over its duration with its ease, runs OnComplete once at the end and is
// then killed (auto-kill). A tween whose target object has been destroyed is killed silently.
// StandIn.Engine.Resetting drops every tween.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public object id;
        public object target;
        public float timeScale = 1f;
        public TweenCallback onPlay, onPause, onRewind, onUpdate, onStepComplete, onComplete, onKill;
        public TweenCallback onStart;

        internal float duration;
        internal float delay;
        internal float delayElapsed;
        internal float elapsed;             // time played, without the delay, across loops
        internal int loops = 1;             // -1: infinite
        internal int completedLoops;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease;
        internal float overshootOrAmplitude = 1.70158f;
        internal float period;
        internal bool isPlaying = true;
        internal bool started;
        internal bool isComplete;
        internal bool killed;
        internal bool autoKill = DOTween.defaultAutoKill;
        internal bool ignoreTimeScale;
        internal bool isRelative;
        internal bool isSpeedBased;
        internal Sequence parent;

        // Frames add up 1/60 s steps in float: a tween ends on the frame that reaches its duration
        // within this much, as a tween of 1 s ends after 60 frames.
        internal const float Epsilon = 1e-4f;

        internal Tween(Ease defaultEase) { ease = defaultEase; }

        /// <summary>Reads the start values (called once, when the tween starts after its delay).</summary>
        internal abstract void Startup();

        /// <summary>Applies the tween at a position within one loop (0..duration), already mirrored for
        /// the backward half of a Yoyo loop.</summary>
        internal abstract void Apply(float position, int loopIndex);

        internal int EffectiveLoops => parent != null && loops < 0 ? 1 : loops;

        internal float FullDuration => EffectiveLoops < 0 ? float.PositiveInfinity : duration * EffectiveLoops;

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
            DOTween.Invoke(onStart);
            DOTween.Invoke(onPlay);
        }

        /// <summary>Moves to a played time (without delay) and applies the value there.</summary>
        internal void GotoElapsed(float time)
        {
            int totalLoops = EffectiveLoops;
            int loopIndex;
            float position;
            if (duration <= 0f)
            {
                loopIndex = totalLoops > 0 ? totalLoops - 1 : 0;
                position = 0f;
                ApplyLoop(duration, loopIndex);
                return;
            }
            if (totalLoops > 0 && time >= duration * totalLoops)
            {
                loopIndex = totalLoops - 1;
                position = duration;
            }
            else
            {
                if (time < 0f) time = 0f;
                loopIndex = (int)(time / duration);
                position = time - loopIndex * duration;
            }
            ApplyLoop(position, loopIndex);
        }

        void ApplyLoop(float position, int loopIndex)
        {
            bool backwards = loopType == LoopType.Yoyo && (loopIndex & 1) == 1;
            Apply(backwards ? duration - position : position, loopIndex);
        }

        /// <summary>One frame for a tween that is not inside a sequence.</summary>
        internal void Update(float dt)
        {
            if (killed || !isPlaying || isComplete) return;
            dt *= timeScale;
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay - Epsilon) return;
                dt = delayElapsed - delay;
                delayElapsed = delay;
            }
            if (!started)
            {
                DoStartup();
                if (killed) return;
            }
            elapsed += dt;
            float full = FullDuration;
            bool done = elapsed >= full - Epsilon;
            if (done) elapsed = full;
            GotoElapsed(elapsed);
            if (killed) return;
            int loopsNow = duration > 0f ? (int)Math.Min(elapsed / duration, int.MaxValue) : 1;
            if (EffectiveLoops > 0 && loopsNow > EffectiveLoops) loopsNow = EffectiveLoops;
            DOTween.Invoke(onUpdate);
            while (completedLoops < loopsNow && !killed)
            {
                completedLoops++;
                DOTween.Invoke(onStepComplete);
            }
            if (done && !killed) Finish();
        }

        /// <summary>Marks the tween complete, runs OnComplete once, and kills it if auto-kill is on.</summary>
        internal void Finish()
        {
            if (isComplete) return;
            isComplete = true;
            isPlaying = false;
            DOTween.Invoke(onComplete);
            if (autoKill && parent == null) DoKill();
        }

        internal void DoComplete()
        {
            if (killed || isComplete) return;
            if (!started) DoStartup();
            if (killed) return;
            float full = FullDuration;
            elapsed = float.IsInfinity(full) ? (completedLoops + 1) * duration : full;
            delayElapsed = delay;
            GotoElapsed(elapsed);
            if (killed) return;
            DOTween.Invoke(onUpdate);
            Finish();
        }

        internal virtual void DoKill()
        {
            if (killed) return;
            killed = true;
            isPlaying = false;
            TweenManager.Remove(this);
            DOTween.Invoke(onKill);
        }

        internal void DoRestart(bool includeDelay)
        {
            if (killed) return;
            elapsed = 0f;
            completedLoops = 0;
            isComplete = false;
            if (includeDelay) delayElapsed = 0f;
            if (started) GotoElapsed(0f);
            ResetChildren();
            isPlaying = true;
            DOTween.Invoke(onPlay);
        }

        internal void DoRewind(bool includeDelay)
        {
            if (killed) return;
            elapsed = 0f;
            completedLoops = 0;
            isComplete = false;
            if (includeDelay) delayElapsed = 0f;
            if (started) GotoElapsed(0f);
            ResetChildren();
            isPlaying = false;
            DOTween.Invoke(onRewind);
        }

        internal virtual void ResetChildren() { }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener() : base(DOTween.defaultEaseType) { }
    }

    /// <summary>A tween of one value through a getter and a setter (every DOTween.To and DO* shortcut).</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly T endValue;
        readonly Func<T, T, float, T> lerp;     // unclamped: a + (b - a) * t
        internal Func<T, T, T> add;              // for SetRelative
        internal Func<T, T, float> distance;     // for SetSpeedBased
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
            finalValue = isRelative && add != null ? add(startValue, endValue) : endValue;
            if (fixEnd != null) finalValue = fixEnd(startValue, finalValue);
            if (isSpeedBased && distance != null)
            {
                float speed = duration;
                duration = speed > 0f ? distance(startValue, finalValue) / speed : 0f;
            }
        }

        internal override void Apply(float position, int loopIndex)
        {
            float e = EasedFraction(position);
            if (loopType == LoopType.Incremental) e += loopIndex;
            T v = lerp(startValue, finalValue, e);
            if (snap != null) v = snap(v);
            setter(v);
        }
    }

    /// <summary>A shake: random offsets around the start value, fading to it (DOShakePosition/Rotation).</summary>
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

        internal override void Apply(float position, int loopIndex)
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

    /// <summary>A timeline of tweens and callbacks (DOTween.Sequence()).</summary>
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        readonly List<Item> items = new List<Item>();
        float lastAppendAt;
        int lastLoopIndex;

        internal Sequence() : base(Ease.Linear) { }

        internal static float Span(Tween t) => t.delay + (t.loops < 0 ? t.duration : t.duration * t.loops);

        internal Sequence Add(float at, Tween t, bool isAppend)
        {
            if (t == null || t.killed || t.parent != null || t == this) return this;
            TweenManager.Remove(t);
            t.parent = this;
            items.Add(new Item { at = at, tween = t });
            lastAppendAt = at;
            Recompute();
            return this;
        }

        internal Sequence AddCallback(float at, TweenCallback cb)
        {
            items.Add(new Item { at = at, callback = cb });
            Recompute();
            return this;
        }

        internal void AddInterval(float interval) { duration += interval; }

        internal void Shift(float interval)
        {
            foreach (Item it in items) it.at += interval;
            lastAppendAt += interval;
            duration += interval;
        }

        internal float LastAppendAt => lastAppendAt;

        void Recompute()
        {
            foreach (Item it in items)
            {
                float end = it.at + (it.tween != null ? Span(it.tween) : 0f);
                if (end > duration) duration = end;
            }
        }

        internal override void Startup() { }

        internal override void ResetChildren()
        {
            foreach (Item it in items)
            {
                it.fired = false;
                if (it.tween != null) { it.tween.isComplete = false; it.tween.completedLoops = 0; }
            }
        }

        internal override void Apply(float position, int loopIndex)
        {
            if (loopIndex != lastLoopIndex)
            {
                lastLoopIndex = loopIndex;
                if (loopType != LoopType.Yoyo) ResetChildren();
            }
            float p = duration > 0f ? EasedFraction(position) * duration : 0f;
            bool backwards = loopType == LoopType.Yoyo && (loopIndex & 1) == 1;
            foreach (Item it in items.ToArray())
            {
                if (killed) return;
                if (it.callback != null)
                {
                    if (!backwards && !it.fired && p >= it.at) { it.fired = true; DOTween.Invoke(it.callback); }
                    else if (backwards && it.fired && p < it.at) it.fired = false;
                    continue;
                }
                Tween t = it.tween;
                if (t.killed) continue;
                float local = p - it.at - t.delay;
                if (local < 0f)
                {
                    if (t.started) t.GotoElapsed(0f);
                    continue;
                }
                t.DoStartup();
                float full = t.FullDuration;
                if (local > full) local = full;
                t.elapsed = local;
                t.GotoElapsed(local);
                DOTween.Invoke(t.onUpdate);
                if (local >= full && !t.isComplete) t.Finish();
            }
        }

        internal override void DoKill()
        {
            if (killed) return;
            base.DoKill();
            foreach (Item it in items)
                if (it.tween != null && !it.tween.killed) { it.tween.killed = true; DOTween.Invoke(it.tween.onKill); }
        }
    }

    /// <summary>The list of live tweens, advanced from StandIn.Engine.TweenStep.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static IEnumerable<Tween> All => tweens.ToArray();
        internal static int Count => tweens.Count;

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

        static void Step()
        {
            float scaled = Time.deltaTime * DOTween.timeScale;
            float unscaled = Time.unscaledDeltaTime * DOTween.timeScale;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed || t.parent != null) continue;
                if (t.target is UnityEngine.Object o && o == null)
                {
                    t.DoKill();
                    continue;
                }
                t.Update(t.ignoreTimeScale ? unscaled : scaled);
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
        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
        public static LoopType defaultLoopType = LoopType.Restart;
        public static float timeScale = 1f;

        internal static void Invoke(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { StandIn.Engine.LogException(e); }
        }

        internal static ValueTweener<T> Create<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, float> distance, object target)
        {
            var t = new ValueTweener<T>(getter, setter, endValue, duration, lerp) { add = add, distance = distance, target = target };
            TweenManager.Add(t);
            return t;
        }

        internal static Tweener MakeFloat(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, object target)
            => Create(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => Math.Abs(b - a), target);

        internal static Tweener MakeVector2(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration, object target)
            => Create(getter, setter, endValue, duration, UnityEngine.Vector2.LerpUnclamped, (a, b) => a + b, UnityEngine.Vector2.Distance, target);

        internal static Tweener MakeVector3(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, object target)
            => Create(getter, setter, endValue, duration, UnityEngine.Vector3.LerpUnclamped, (a, b) => a + b, UnityEngine.Vector3.Distance, target);

        internal static Tweener MakeColor(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration, object target)
            => Create(getter, setter, endValue, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t),
                (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a), null, target);

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => MakeFloat(getter, setter, endValue, duration, null);

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
            => Create(getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * (double)t), (a, b) => a + b, (a, b) => Math.Abs(b - a), null);

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
            => MakeVector2(getter, setter, endValue, duration, null);

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => MakeVector3(getter, setter, endValue, duration, null);

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
            => MakeColor(getter, setter, endValue, duration, null);

        /// <summary>A tween of a virtual float from one value to another, reporting each value.</summary>
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            float v = startValue;
            return MakeFloat(() => v, x => { v = x; setter(x); }, endValue, duration, null);
        }

        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenManager.Add(s);
            return s;
        }

        static bool Matches(Tween t, object targetOrId) =>
            targetOrId != null && (ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId));

        static int ForEach(object targetOrId, Action<Tween> action)
        {
            int n = 0;
            foreach (Tween t in TweenManager.All)
                if (!t.killed && (targetOrId == null || Matches(t, targetOrId))) { action(t); n++; }
            return n;
        }

        public static int Kill(object targetOrId, bool complete = false)
            => targetOrId == null ? 0 : ForEach(targetOrId, t => { if (complete) t.DoComplete(); t.DoKill(); });

        public static int KillAll(bool complete = false) => ForEach(null, t => { if (complete) t.DoComplete(); t.DoKill(); });

        public static int Complete(object targetOrId) => ForEach(targetOrId, t => t.DoComplete());
        public static int CompleteAll() => ForEach(null, t => t.DoComplete());
        public static int Pause(object targetOrId) => ForEach(targetOrId, t => t.isPlaying = false);
        public static int PauseAll() => ForEach(null, t => t.isPlaying = false);
        public static int Play(object targetOrId) => ForEach(targetOrId, t => { if (!t.isComplete) t.isPlaying = true; });
        public static int PlayAll() => ForEach(null, t => { if (!t.isComplete) t.isPlaying = true; });
        public static int Restart(object targetOrId, bool includeDelay = true) => ForEach(targetOrId, t => t.DoRestart(includeDelay));
        public static int Rewind(object targetOrId, bool includeDelay = true) => ForEach(targetOrId, t => t.DoRewind(includeDelay));

        public static bool IsTweening(object targetOrId)
        {
            foreach (Tween t in TweenManager.All)
                if (!t.killed && t.isPlaying && Matches(t, targetOrId)) return true;
            return false;
        }

        public static int TotalPlayingTweens()
        {
            int n = 0;
            foreach (Tween t in TweenManager.All) if (!t.killed && t.isPlaying) n++;
            return n;
        }

        public static void Clear(bool destroy = false) => TweenManager.Clear();
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { }
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, object logBehaviour = null) { }
    }
}
