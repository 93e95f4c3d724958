// Stand-in for the engine's script life cycle: Awake/OnEnable on activation, Start before the first Update,
// FixedUpdate/Update/LateUpdate/OnGUI ticks, OnDisable, OnDestroy, Invoke timers and deferred Destroy.
// The messages are private instance methods found by name (cached per type); exceptions are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    internal static class Lifecycle
    {
        internal enum Phase { FixedUpdate, Update, LateUpdate, OnGUI }

        /// <summary>The life cycle methods that a type declares (or inherits), found once.</summary>
        sealed class Methods
        {
            public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy;
            public bool Ticks { get { return Start != null || FixedUpdate != null || Update != null || LateUpdate != null || OnGUI != null; } }
        }

        static readonly Dictionary<Type, Methods> methodCache = new Dictionary<Type, Methods>();
        static readonly List<Component> ticking = new List<Component>();
        static readonly List<Component> toStart = new List<Component>();

        static Methods Of(Type t)
        {
            if (methodCache.TryGetValue(t, out Methods m)) return m;
            m = new Methods
            {
                Awake = Messages.FindMethod(t, "Awake"),
                OnEnable = Messages.FindMethod(t, "OnEnable"),
                Start = Messages.FindMethod(t, "Start"),
                FixedUpdate = Messages.FindMethod(t, "FixedUpdate"),
                Update = Messages.FindMethod(t, "Update"),
                LateUpdate = Messages.FindMethod(t, "LateUpdate"),
                OnGUI = Messages.FindMethod(t, "OnGUI"),
                OnDisable = Messages.FindMethod(t, "OnDisable"),
                OnDestroy = Messages.FindMethod(t, "OnDestroy"),
            };
            methodCache[t] = m;
            return m;
        }

        /// <summary>Calls a parameterless message; an exception is printed and the frame goes on.</summary>
        internal static object Call(object target, MethodInfo m)
        {
            if (m == null) return null;
            try { return m.Invoke(target, null); }
            catch (Exception e) { Engine.LogException(e); return null; }
        }

        // ---- activation ----

        /// <summary>Awake (after placeholders are filled) and OnEnable of a component on an object active in the hierarchy.</summary>
        internal static void Wake(Component c)
        {
            if (c.destroyed || c is Transform) return;
            Methods m = Of(c.GetType());
            List<GameObject> placeholders = null;
            if (!c.awoken)
            {
                c.awoken = true;
                placeholders = Placeholders.Fill(c);
                if (m.Ticks) { ticking.Add(c); toStart.Add(c); }
                Call(c, m.Awake);
            }
            if (!c.destroyed && !c.enabledCalled && c.IsEnabled && c.go.activeInHierarchy)
            {
                c.enabledCalled = true;
                Call(c, m.OnEnable);
            }
            if (placeholders == null || placeholders.Count == 0) return;
            deferred.AddRange(placeholders);
            if (activating == 0) ActivatePlaceholders();
        }

        // Placeholders wake after the pass that woke their holder, so the scene's own components all wake first.
        static readonly List<GameObject> deferred = new List<GameObject>();
        static int activating;

        static bool draining;

        static void ActivatePlaceholders()
        {
            if (draining) return;
            draining = true;
            try
            {
                for (int i = 0; i < deferred.Count; i++)
                {
                    GameObject p = deferred[i];
                    if (p.placeholderPending) { p.placeholderPending = false; p.SetActive(true); }
                }
            }
            finally { deferred.Clear(); draining = false; }
        }

        /// <summary>The object became active in the hierarchy: wake its components and its active children's.</summary>
        internal static void Activate(GameObject go)
        {
            activating++;
            try { ActivateTree(go); }
            finally { activating--; }
            if (activating == 0) ActivatePlaceholders();
        }

        static void ActivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                Wake(c);
            }
            foreach (Transform child in go.tf.children.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (!child.destroyed && child.go.selfActive) ActivateTree(child.go);
            }
        }

        /// <summary>The object left the hierarchy's active part: OnDisable, and its coroutines end.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Disable(c);
            foreach (Transform child in go.tf.children.ToArray()) if (!child.destroyed && child.go.selfActive) Deactivate(child.go);
        }

        static void Disable(Component c)
        {
            // As in the engine, a body taken out of the simulation starts at rest when it comes back.
            if (c is Rigidbody2D body) { body.velocity = Vector2.zero; body.force = Vector2.zero; }
            if (c is MonoBehaviour mb) Coroutines.StopAll(mb);
            if (!c.enabledCalled) return;
            c.enabledCalled = false;
            Call(c, Of(c.GetType()).OnDisable);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.go.activeInHierarchy) return;
            if (b.enabled) Wake(b);
            else if (b.enabledCalled) { b.enabledCalled = false; Call(b, Of(b.GetType()).OnDisable); }
        }

        /// <summary>Awake and OnEnable of a ScriptableObject made at run time or loaded.</summary>
        internal static void WakeAsset(ScriptableObject so)
        {
            Methods m = Of(so.GetType());
            Call(so, m.Awake);
            Call(so, m.OnEnable);
        }

        // ---- frame phases ----

        internal static void StartNew()
        {
            foreach (Component c in toStart.ToArray())
            {
                if (c.destroyed) { toStart.Remove(c); continue; }
                if (!c.IsEnabled || !c.go.activeInHierarchy || c.started) continue;
                c.started = true;
                toStart.Remove(c);
                object result = Call(c, Of(c.GetType()).Start);
                if (result is IEnumerator routine && c is MonoBehaviour mb) Coroutines.Start(mb, routine, "Start");
            }
        }

        internal static void Tick(Phase phase)
        {
            foreach (Component c in ticking.ToArray())
            {
                if (c.destroyed || !c.started || !c.IsEnabled || !c.go.activeInHierarchy) continue;
                Methods m = Of(c.GetType());
                // Each call of Tick calls a component's OnGUI once, and the frame loop runs that
                // phase once per frame. Unity instead calls OnGUI several times per frame, once
                // for each GUI event such as Layout and Repaint.
                MethodInfo mi = phase == Phase.Update ? m.Update : phase == Phase.LateUpdate ? m.LateUpdate : phase == Phase.OnGUI ? m.OnGUI : m.FixedUpdate;
                if (mi != null) Call(c, mi);
            }
        }

        internal static void Compact()
        {
            ticking.RemoveAll(c => c.destroyed);
            invokes.RemoveAll(i => i.cancelled || i.owner.destroyed);
        }

        internal static void Clear()
        {
            ticking.Clear();
            toStart.Clear();
            invokes.Clear();
            destroys.Clear();
            deferred.Clear();
            activating = 0;
            draining = false;
        }

        // ---- Invoke ----

        sealed class Timer
        {
            public MonoBehaviour owner;
            public string name;
            public double due;
            public float repeat;
            public bool cancelled;
        }

        static readonly List<Timer> invokes = new List<Timer>();

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float repeat)
        {
            if (owner.destroyed) return;
            invokes.Add(new Timer { owner = owner, name = name, due = Engine.time + Math.Max(0f, delay), repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            foreach (Timer t in invokes)
                if (ReferenceEquals(t.owner, owner) && (name == null || t.name == name)) t.cancelled = true;
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return invokes.Any(t => !t.cancelled && ReferenceEquals(t.owner, owner) && (name == null || t.name == name));
        }

        /// <summary>Calls the timers that are due (on objects active or not, as the engine does).</summary>
        internal static void RunInvokes()
        {
            foreach (Timer t in invokes.ToArray())
            {
                if (t.cancelled || t.owner.destroyed || t.due > Engine.time + 1e-6) continue;
                if (t.repeat > 0f) t.due += t.repeat;
                else t.cancelled = true;
                MethodInfo m = Messages.FindMethod(t.owner.GetType(), t.name);
                if (m == null)
                {
                    Engine.Log("Error: Trying to Invoke method: " + t.owner.GetType().Name + "." + t.name + " couldn't be called.");
                    t.cancelled = true;
                    continue;
                }
                Call(t.owner, m);
            }
            invokes.RemoveAll(t => t.cancelled);
        }

        // ---- Destroy ----

        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, Engine.time + Math.Max(0f, delay)));
        }

        internal static void RunDestroys()
        {
            for (int round = 0; round < 10; round++)
            {
                var due = destroys.Where(d => d.Value <= Engine.time + 1e-6).ToList();
                if (due.Count == 0) return;
                destroys.RemoveAll(d => d.Value <= Engine.time + 1e-6);
                foreach (var d in due) DestroyNow(d.Key);
            }
        }

        /// <summary>OnDisable then OnDestroy of everything under the object, then it is gone.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                CallOnDestroy(go);
                go.tf.parentT?.children.Remove(go.tf);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                // This stub ignores a Transform passed to Destroy without any message. Unity keeps
                // the Transform too, but logs an error saying to destroy the GameObject instead.
                if (c is Transform) return;
                Disable(c);
                if (c.awoken) Call(c, Of(c.GetType()).OnDestroy);
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else
            {
                // When a ScriptableObject is destroyed, this stub calls only OnDestroy. Unity also
                // calls the asset's OnDisable when it is destroyed.
                if (obj is ScriptableObject) Call(obj, Of(obj.GetType()).OnDestroy);
                obj.destroyed = true;
            }
        }

        static void CallOnDestroy(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c.awoken && !c.destroyed) Call(c, Of(c.GetType()).OnDestroy);
            foreach (Transform child in go.tf.children.ToArray()) if (!child.destroyed) CallOnDestroy(child.go);
        }

        /// <summary>Marks the object, its components and its children destroyed, without callbacks.</summary>
        internal static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.tf.children) MarkDestroyed(child.go);
        }
    }
}
