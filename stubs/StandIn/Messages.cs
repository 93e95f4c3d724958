// Stand-in for the engine's messaging: SendMessage and BroadcastMessage call a method by
// name (public or private, declared on the type or a base) on every component of the object, with 0 or 1 argument.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>The methods of that name with at most one parameter, most derived first.</summary>
        static MethodInfo[] Candidates(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
                        && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition() || SameSignature(o, m)))
                        list.Add(m);
            found = list.ToArray();
            cache[(type, name)] = found;
            return found;
        }

        static bool SameSignature(MethodInfo a, MethodInfo b)
        {
            return a.GetParameters().Select(p => p.ParameterType).SequenceEqual(b.GetParameters().Select(p => p.ParameterType));
        }

        /// <summary>The parameterless method of that name (the most derived one).</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            return Candidates(type, name).FirstOrDefault(m => m.GetParameters().Length == 0);
        }

        /// <summary>The method that a message with that argument reaches, and the arguments to pass.</summary>
        static MethodInfo Pick(Type type, string name, object value, bool hasValue, out object[] args)
        {
            args = null;
            MethodInfo[] all = Candidates(type, name);
            if (all.Length == 0) return null;
            if (hasValue)
            {
                foreach (MethodInfo m in all)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != 1) continue;
                    Type pt = ps[0].ParameterType;
                    if (value == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(value))
                    {
                        args = new[] { value };
                        return m;
                    }
                }
            }
            MethodInfo none = all.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (none != null) return none;
            MethodInfo one = all[0];
            Type p = one.GetParameters()[0].ParameterType;
            if (!hasValue) Engine.Log("Error: Failed to call function " + name + " of class " + type.Name + "\nCalling function " + name + " with no parameters but the function requires 1.");
            else Engine.Log("Error: Failed to call function " + name + " of class " + type.Name + "\nCalling function " + name + " with a " + (value?.GetType().Name ?? "null") + " argument but the function requires " + p.Name + ".");
            return null;
        }

        /// <summary>Calls the message on one component; a returned IEnumerator runs as a coroutine. False when it has none.</summary>
        static bool Deliver(Component c, string name, object value, bool hasValue)
        {
            if (c.destroyed || c is Transform) return false;
            if (Candidates(c.GetType(), name).Length == 0) return false;
            MethodInfo m = Pick(c.GetType(), name, value, hasValue, out object[] args);
            if (m == null) return true;
            object result = null;
            try { result = m.Invoke(c, args); }
            catch (Exception e) { Engine.LogException(e); }
            if (result is IEnumerator routine && c is MonoBehaviour mb) Coroutines.Start(mb, routine, name);
            return true;
        }

        static bool DeliverToObject(GameObject go, string name, object value, bool hasValue)
        {
            bool any = false;
            foreach (Component c in go.components.ToArray()) any |= Deliver(c, name, value, hasValue);
            return any;
        }

        static void NoReceiver(GameObject go, string name, SendMessageOptions options)
        {
            if (options == SendMessageOptions.RequireReceiver)
                Engine.Log("Error: SendMessage " + name + " has no receiver! (" + go.name + ")");
        }

        internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            if (!DeliverToObject(go, name, value, hasValue)) NoReceiver(go, name, options);
        }

        internal static void Broadcast(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            if (!BroadcastTo(go, name, value, hasValue)) NoReceiver(go, name, options);
        }

        static bool BroadcastTo(GameObject go, string name, object value, bool hasValue)
        {
            if (go.destroyed || !go.activeInHierarchy) return false;
            bool any = DeliverToObject(go, name, value, hasValue);
            foreach (Transform child in go.tf.children.ToArray()) any |= BroadcastTo(child.go, name, value, hasValue);
            return any;
        }

        /// <summary>StartCoroutine(methodName): calls the method and gives the IEnumerator it returns.</summary>
        internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string name)
        {
            MethodInfo m = Pick(mb.GetType(), name, null, false, out object[] args);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Engine.Log("Error: Coroutine '" + name + "' couldn't be started! (" + mb.GetType().Name + ")");
                return null;
            }
            try { return (IEnumerator)m.Invoke(mb, args); }
            catch (Exception e) { Engine.LogException(e); return null; }
        }
    }
}
