// Stand-in for the engine's player loop: StandIn.Engine runs frames of 1/60 s of game time, keeps the scene's
// objects and time, loads scenes through registered builders, and holds the stand-in's settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public static class Engine
    {
        /// <summary>Game time of one frame.</summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>Raised once per frame before Start/Update (physics moves bodies and sends trigger/collision messages).</summary>
        public static event Action PhysicsStep;
        /// <summary>Raised once per frame after Update, Invoke, coroutines and LateUpdate (tweens advance).</summary>
        public static event Action TweenStep;
        /// <summary>Raised by Reset(); stand-ins drop their static state.</summary>
        public static event Action Resetting;

        // ---- settings ----

        /// <summary>The folder that Resources.Load reads (src/Resources is copied there by the build).</summary>
        public static string ResourcesRoot = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>Length of a placeholder array or list when PlaceholderLengths names no other ("Type.field" or "field").</summary>
        public static int PlaceholderLength = 6;
        public static readonly Dictionary<string, int> PlaceholderLengths = new Dictionary<string, int>();
        /// <summary>Placeholders that start inactive, by "Type.field" or "field".</summary>
        public static readonly HashSet<string> InactivePlaceholders = new HashSet<string>();
        /// <summary>Serialized fields left empty (no placeholder), by "Type.field" or "field".</summary>
        public static readonly HashSet<string> NoPlaceholders = new HashSet<string>();
        /// <summary>Placeholders of placeholders are made down to this depth; deeper components get none.</summary>
        public static int PlaceholderDepth = 4;
        /// <summary>Set by Application.Quit; Run stops.</summary>
        public static bool QuitRequested;

        // ---- time ----

        internal static double time, unscaledTime;
        internal static float deltaTime, timeScale = 1f, fixedDeltaTime = FrameTime;
        internal static int frameCount;
        static double fixedAccumulator;

        // ---- scene ----

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pendingScene;
        internal static int assetBuilding;

        internal static void Register(GameObject go)
        {
            go.inScene = assetBuilding == 0;
            if (go.inScene) objects.Add(go);
        }

        internal static void AddToScene(GameObject go)
        {
            if (go.inScene) return;
            go.inScene = true;
            objects.Add(go);
        }

        /// <summary>Live scene objects in creation order (safe against objects created meanwhile).</summary>
        internal static IEnumerable<GameObject> SceneObjects()
        {
            for (int i = 0; i < objects.Count; i++) if (!objects[i].destroyed) yield return objects[i];
        }

        public static void RegisterScene(string name, Action build) { builders[name] = build; }

        internal static void RequestScene(string name)
        {
            if (!builders.ContainsKey(name)) { Log("Error: Scene '" + name + "' couldn't be loaded because it has not been registered"); return; }
            pendingScene = name;
        }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in SceneObjects().Where(g => g.tf.parentT == null && !g.dontDestroyOnLoad).ToArray())
                Lifecycle.DestroyNow(go);
            Guard(builders[name], "scene builder " + name);
            SceneManager.RaiseLoaded(new Scene(name));
        }

        // ---- frames ----

        /// <summary>One frame of 1/60 s: input, Start, FixedUpdate and physics, Start, Update, Invoke, coroutines, LateUpdate,
        /// tweens, OnGUI, end of frame, destroys, scene load.</summary>
        public static void Step()
        {
            frameCount++;
            unscaledTime += FrameTime;
            deltaTime = FrameTime * timeScale;
            time += deltaTime;
            Input.BeginFrame();

            // Start runs before a component's first FixedUpdate and physics, as before its first Update.
            Lifecycle.StartNew();
            fixedAccumulator += deltaTime;
            while (fixedDeltaTime > 0 && fixedAccumulator >= fixedDeltaTime - 1e-7)
            {
                fixedAccumulator -= fixedDeltaTime;
                Lifecycle.Tick(Lifecycle.Phase.FixedUpdate);
            }
            if (PhysicsStep != null) Guard(PhysicsStep, "physics");

            Lifecycle.StartNew();
            Lifecycle.Tick(Lifecycle.Phase.Update);
            Lifecycle.RunInvokes();
            Coroutines.Run(false);
            Lifecycle.Tick(Lifecycle.Phase.LateUpdate);
            if (TweenStep != null) Guard(TweenStep, "tweens");
            Lifecycle.Tick(Lifecycle.Phase.OnGUI);
            GUI.EndFrame();
            Coroutines.Run(true);
            Lifecycle.RunDestroys();
            if (pendingScene != null)
            {
                LoadPendingScene();
                // What the new scene's Awake and sceneLoaded destroy is gone at the end of this frame.
                Lifecycle.RunDestroys();
            }
            objects.RemoveAll(g => g.destroyed);
            Lifecycle.Compact();
        }

        /// <summary>Frames for that many seconds of game time (unscaled), or until Application.Quit.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        /// <summary>Destroys everything (no callbacks), resets time and input, reloads PlayerPrefs from that folder.</summary>
        public static void Reset(string persistentDataPath)
        {
            foreach (GameObject go in objects.ToArray()) Lifecycle.MarkDestroyed(go);
            objects.Clear();
            builders.Clear();
            pendingScene = null;
            Lifecycle.Clear();
            Coroutines.Clear();
            Resources.ClearCache();
            SceneManager.ClearHandlers();
            time = unscaledTime = 0;
            deltaTime = 0;
            timeScale = 1f;
            fixedDeltaTime = FrameTime;
            fixedAccumulator = 0;
            frameCount = 0;
            QuitRequested = false;
            Input.Clear();
            Application.persistentDataPathValue = persistentDataPath;
            PlayerPrefs.Load();
            if (Resetting != null) Guard(Resetting, "reset");
        }

        // ---- input commands ----

        /// <summary>The key goes down in the next frame and up in the frame after.</summary>
        public static void Key(KeyCode key) { Input.QueueKey(key); }
        /// <summary>Mouse button 0 and a touch go down at screen (x, y) in the next frame and up in the frame after.</summary>
        public static void Tap(float x, float y) { Input.QueueTap(new Vector2(x, y)); }

        // ---- helpers ----

        /// <summary>Writes a line to standard output: every print of the game and the stand-ins comes here.</summary>
        public static void Log(string text) { Console.Out.WriteLine(text); }

        /// <summary>Prints an exception thrown by game code, with its stack, as the engine's console does.</summary>
        public static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string stack = string.Join("\n", (e.StackTrace ?? "").Split('\n').Select(l => l.TrimEnd('\r'))
                .Where(l => !l.TrimStart().StartsWith("at System.Reflection.", StringComparison.Ordinal) && !l.Contains("at InvokeStub_")));
            Log(e.GetType().FullName + ": " + e.Message + "\n" + stack);
        }

        static void Guard(Action action, string what)
        {
            foreach (Action a in action.GetInvocationList())
            {
                try { a(); }
                catch (Exception e) { LogException(e); }
            }
        }

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        /// <summary>A type by full name, or by short name (global types first), across the loaded assemblies.</summary>
        public static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (typeCache.TryGetValue(name, out Type found)) return found;
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly a in assemblies)
            {
                found = a.GetType(name, false);
                if (found != null) break;
            }
            if (found == null && !name.Contains('.'))
            {
                Type other = null;
                foreach (Assembly a in assemblies)
                {
                    if (a.IsDynamic) continue;
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    foreach (Type t in types)
                    {
                        if (t.Name != name || t.IsNested) continue;
                        if (t.Namespace == null) { found = t; break; }
                        if (other == null) other = t;
                    }
                    if (found != null) break;
                }
                found = found ?? other;
            }
            if (found != null) typeCache[name] = found;
            return found;
        }
    }
}
