// Stand-in for the scene and prefab data that the game's serialized fields were wired to: before Awake, each
// empty serialized field of a GameObject or Component type (or an array or List of them) gets a blank
// placeholder object named after the field, a child of the holder; a scene singleton's field gets the
// scene's instance; an empty Sprite/AudioClip/... field gets a blank asset of its type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    internal static class Placeholders
    {
        /// <summary>Fills the component's empty serialized fields; the placeholder objects wake after the holder's Awake.</summary>
        internal static List<GameObject> Fill(Component c)
        {
            var made = new List<GameObject>();
            Type type = c.GetType();
            if (Serialization.IsEngineType(type) || c.go.placeholderDepth >= Engine.PlaceholderDepth) return made;
            foreach (FieldInfo f in Serialization.Fields(type))
            {
                Type ft = f.FieldType;
                Type et = ft.IsArray ? ft.GetElementType()
                    : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
                if (!typeof(Object).IsAssignableFrom(et ?? ft)) continue;
                if (Named(Engine.NoPlaceholders, c, f)) continue;
                object value = f.GetValue(c);
                try
                {
                    if (et == null)
                    {
                        if (value == null) f.SetValue(c, Make(ft, f.Name, c, f, made, true));
                    }
                    else if (ft.IsArray)
                    {
                        var array = (Array)value ?? Array.CreateInstance(et, Length(c, f));
                        for (int i = 0; i < array.Length; i++)
                            if (array.GetValue(i) == null) array.SetValue(Make(et, f.Name + i, c, f, made, false), i);
                        if (value == null) f.SetValue(c, array);
                    }
                    else if (value == null)
                    {
                        var list = (IList)Activator.CreateInstance(ft);
                        for (int i = 0, n = Length(c, f); i < n; i++) list.Add(Make(et, f.Name + i, c, f, made, false));
                        f.SetValue(c, list);
                    }
                }
                catch (Exception e) { Engine.Log("Warning: no placeholder for " + type.Name + "." + f.Name + ": " + e.Message); }
            }
            return made;
        }

        static bool Named(HashSet<string> set, Component c, FieldInfo f)
        {
            return set.Count > 0 && (set.Contains(f.Name) || set.Contains(c.GetType().Name + "." + f.Name) || set.Contains(f.DeclaringType.Name + "." + f.Name));
        }

        static int Length(Component c, FieldInfo f)
        {
            if (Engine.PlaceholderLengths.TryGetValue(c.GetType().Name + "." + f.Name, out int n)) return n;
            if (Engine.PlaceholderLengths.TryGetValue(f.DeclaringType.Name + "." + f.Name, out n)) return n;
            if (Engine.PlaceholderLengths.TryGetValue(f.Name, out n)) return n;
            return Engine.PlaceholderLength;
        }

        /// <summary>One placeholder of that type: a child object (with the component), the scene singleton, or a blank asset.</summary>
        static Object Make(Type t, string name, Component holder, FieldInfo f, List<GameObject> made, bool single)
        {
            if (t == typeof(GameObject)) return Child(name, holder, f, made);
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (single)
                {
                    Component singleton = Singleton(t);
                    if (singleton != null) return singleton;
                }
                if (t.IsAbstract || t == typeof(Component)) return null;
                GameObject go = Child(name, holder, f, made);
                return typeof(Transform).IsAssignableFrom(t) ? go.transform : go.AddComponent(t);
            }
            if (t.IsAbstract || t == typeof(Object)) return null;
            Object asset = typeof(ScriptableObject).IsAssignableFrom(t) ? ScriptableObject.CreateInstance(t) : (Object)Activator.CreateInstance(t, true);
            asset.name = name;
            return asset;
        }

        /// <summary>A blank child of the holder, made inactive; it is activated after the holder's Awake unless named in InactivePlaceholders.</summary>
        static GameObject Child(string name, Component holder, FieldInfo f, List<GameObject> made)
        {
            var go = new GameObject(name) { placeholderDepth = holder.go.placeholderDepth + 1 };
            go.selfActive = false;
            go.tf.parentT = holder.go.tf;
            holder.go.tf.children.Add(go.tf);
            go.layer = holder.go.layer;
            if (!Named(Engine.InactivePlaceholders, holder, f)) { go.placeholderPending = true; made.Add(go); }
            return go;
        }

        /// <summary>The scene's instance of a type that keeps itself in a static field "me", if one is in the scene.</summary>
        static Component Singleton(Type t)
        {
            const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo me = t.GetField("me", statics);
            PropertyInfo meProperty = me == null ? t.GetProperty("me", statics) : null;
            if (me?.FieldType != t && meProperty?.PropertyType != t) return null;
            var current = (Component)(me != null ? me.GetValue(null) : meProperty.GetValue(null));
            if (current != null) return current;
            return (Component)Object.FindObjectOfType(t);
        }
    }
}
