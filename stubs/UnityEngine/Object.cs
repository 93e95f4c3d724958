// Stand-in for the engine's UnityEngine.Object (identity, name, Instantiate, Destroy, DontDestroyOnLoad,
// FindObjectOfType; a destroyed object compares equal to null), ScriptableObject and TextAsset.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        string objectName = "";

        /// <summary>Set once the object is destroyed; from then on it compares equal to null.</summary>
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            return other == null && destroyed;
        }

        public override int GetHashCode() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        // ---- Instantiate ----

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, true, position, rotation); }

        // ---- Destroy ----

        /// <summary>Destroys the object at the end of the frame (after t seconds of game time).</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (obj is Transform) { Engine.Log("Error: Destroying the transform component is not allowed. Destroy the GameObject instead (" + obj.name + ")"); return; }
            if (IsAsset(obj)) return;
            Lifecycle.ScheduleDestroy(obj, t);
        }

        /// <summary>Prefab templates stay: the engine refuses to destroy assets.</summary>
        static bool IsAsset(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go == null || go.inScene) return false;
            Engine.Log("Error: Destroying assets is not permitted to avoid data loss (" + obj.name + ")");
            return true;
        }

        /// <summary>Keeps the object's root alive across SceneManager.LoadScene.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (IsNull(go)) return;
            go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        // ---- Find ----

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return Find(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Find(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return Find(type).ToArray(); }

        /// <summary>Live objects of a type among the active scene objects (components and GameObjects).</summary>
        static IEnumerable<Object> Find(Type type)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (Component c in go.components)
                {
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
                }
            }
        }
    }

    /// <summary>Stand-in for UnityEngine.ScriptableObject: a data object outside the scene.</summary>
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = CreateRaw(type);
            if (so == null) return null;
            Lifecycle.WakeAsset(so);
            return so;
        }

        /// <summary>An instance whose Awake/OnEnable have not run yet (the loader fills its fields first).</summary>
        internal static ScriptableObject CreateRaw(Type type)
        {
            if (type == null || type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            return so;
        }
    }

    /// <summary>Stand-in for UnityEngine.TextAsset: a file's bytes and text.</summary>
    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this("") { }
        public TextAsset(string text) { data = System.Text.Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes, string assetName) { data = bytes ?? new byte[0]; name = assetName; }

        public byte[] bytes { get { return data; } }

        public string text
        {
            get
            {
                int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return System.Text.Encoding.UTF8.GetString(data, start, data.Length - start);
            }
        }

        public override string ToString() { return text; }
    }
}
