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
        /// <summary>Fills the component's empty serialized fields; gives the placeholder objects that are to be activated
        /// after the holder's Awake.</summary>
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
                // A hidden field shows nothing to wire in the editor: the scene leaves it empty.
                if (f.GetCustomAttribute<HideInInspector>() != null) continue;
                object value = f.GetValue(c);
                // A scene object whose own values the code reads is described in Resources/scene/<Type>.<field>
                // (a folder of descriptions, one an element, for an array or list).
                string scene = "scene/" + type.Name + "." + f.Name;
                try
                {
                    if (et == null)
                    {
                        if (value == null) f.SetValue(c, Described(Resources.Description(scene), ft, f.Name, c, f, made) ?? Make(ft, f.Name, c, f, made, true));
                    }
                    else if (value == null || (ft.IsArray && ((Array)value).Length == 0 && Resources.LoadAll<GameObject>(scene).Length > 0))
                    {
                        GameObject[] described = Resources.LoadAll<GameObject>(scene);
                        int n = described.Length > 0 ? described.Length : Length(c, f);
                        IList items = ft.IsArray ? Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(ft);
                        for (int i = 0; i < n; i++)
                        {
                            Object item = i < described.Length ? Described(described[i], et, f.Name + i, c, f, made) : Make(et, f.Name + i, c, f, made, false);
                            if (ft.IsArray) items[i] = item; else items.Add(item);
                        }
                        f.SetValue(c, items);
                    }
                    else if (ft.IsArray)
                    {
                        var array = (Array)value;
                        for (int i = 0; i < array.Length; i++)
                            if (array.GetValue(i) == null) array.SetValue(Make(et, f.Name + i, c, f, made, false), i);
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
                if (typeof(Transform).IsAssignableFrom(t)) return go.transform;
                Component added = go.AddComponent(t);
                // Its own fields are filled now, as a scene's inactive objects have their data before they wake.
                if (added != null) Fill(added);
                return added;
            }
            if (t.IsAbstract || t == typeof(Object)) return null;
            Object asset = typeof(ScriptableObject).IsAssignableFrom(t) ? ScriptableObject.CreateInstance(t) : (Object)Activator.CreateInstance(t, true);
            asset.name = name;
            return asset;
        }

        /// <summary>A blank child of the holder, active unless named in InactivePlaceholders. Under an active holder it
        /// starts inactive and is activated after the holder's Awake (unless the code sets its state first).</summary>
        static GameObject Child(string name, Component holder, FieldInfo f, List<GameObject> made)
        {
            var go = new GameObject(name) { placeholderDepth = holder.go.placeholderDepth + 1 };
            bool active = !Named(Engine.InactivePlaceholders, holder, f);
            bool later = active && holder.go.activeInHierarchy;
            go.selfActive = active && !later;
            go.tf.parentT = holder.go.tf;
            holder.go.tf.children.Add(go.tf);
            go.layer = holder.go.layer;
            if (later) { go.placeholderPending = true; made.Add(go); }
            return go;
        }

        /// <summary>A copy of a described scene object as the field's placeholder (null without a description).</summary>
        static Object Described(GameObject description, Type t, string name, Component holder, FieldInfo f, List<GameObject> made)
        {
            if (description == null) return null;
            bool active = description.selfActive;
            description.selfActive = false;
            var go = (GameObject)Object.Instantiate(description, holder.transform);
            description.selfActive = active;
            go.name = name;
            // Under an inactive holder (nothing to wake yet) it is simply active, as Child does.
            if (active && !Named(Engine.InactivePlaceholders, holder, f))
            {
                if (holder.go.activeInHierarchy) { go.placeholderPending = true; made.Add(go); }
                else go.selfActive = true;
            }
            if (t == typeof(GameObject)) return go;
            return go.GetComponent(t) ?? go.AddComponent(t);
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
