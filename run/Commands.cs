// The typed commands of the start program (README, "Commands"): click, wait, key, tap, get, texts, quit.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using StandIn;

public class Commands
{
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>Runs one command line; false when the line asks to quit.</summary>
    public bool Execute(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return true;
        Engine.Log("> " + line);
        var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); Engine.Step(); break;
                case "tap": Engine.Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)); Engine.Step(); Engine.Step(); break;
                case "click": Click(words[1], words.Skip(2).ToArray()); Engine.Step(); break;
                case "get": Engine.Log(Show(Get(words[1]))); break;
                case "texts": Texts(); break;
                case "open": Open(words[1]); Engine.Step(); break;
                default: Engine.Log("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            Engine.Log((e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).ToString());
        }
        return true;
    }

    /// <summary>Calls a public method on the active instance of a type, as a button wired to it would.</summary>
    public void Click(string target, string[] args)
    {
        var dot = target.LastIndexOf('.');
        var instance = Instance(target.Substring(0, dot), out var type);
        var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == target.Substring(dot + 1) && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && m.GetParameters().Length >= args.Length)
            ?? throw new ArgumentException("no method " + target);
        if (instance == null && !method.IsStatic) throw new ArgumentException("no active " + target.Substring(0, dot));
        var parameters = method.GetParameters();
        var values = new object[parameters.Length];
        for (int i = 0; i < parameters.Length; i++)
            values[i] = i < args.Length ? Convert(args[i], parameters[i].ParameterType) : parameters[i].DefaultValue;
        var result = method.Invoke(method.IsStatic ? null : instance, values);
        if (result is IEnumerator routine && instance is MonoBehaviour behaviour) behaviour.StartCoroutine(routine);
    }

    /// <summary>A value of the live instance (Type or Type[i]) or a static member, along a path of members.</summary>
    public object Get(string path)
    {
        var parts = path.Split('.');
        var value = Instance(parts[0], out var type);
        for (int i = 1; i < parts.Length; i++)
        {
            var name = parts[i];
            int index = -1;
            var bracket = name.IndexOf('[');
            if (bracket >= 0) { index = int.Parse(name.Substring(bracket + 1, name.Length - bracket - 2)); name = name.Substring(0, bracket); }
            var t = value != null ? value.GetType() : type;
            var field = FindField(t, name);
            var property = field == null ? t.GetProperty(name, Members) : null;
            if (field == null && property == null) throw new ArgumentException("no member " + name + " on " + t.Name);
            if (value == null && !(field != null ? field.IsStatic : property.GetMethod.IsStatic)) throw new ArgumentException(parts[i - 1] + " is null (no active instance), so it has no " + name);
            value = field != null ? field.GetValue(value) : property.GetValue(value);
            if (index >= 0) value = ((IList)value)[index];
        }
        return value;
    }

    static FieldInfo FindField(Type t, string name)
    {
        for (; t != null; t = t.BaseType)
        {
            var f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
            if (f != null) return f;
        }
        return null;
    }

    /// <summary>The active instance of Type (Type[2] the third), else the closed one, or null for a type that has none (static members).</summary>
    static object Instance(string name, out Type type)
    {
        int index = 0;
        var bracket = name.IndexOf('[');
        if (bracket >= 0) { index = int.Parse(name.Substring(bracket + 1, name.Length - bracket - 2)); name = name.Substring(0, bracket); }
        type = Engine.FindType(name) ?? throw new ArgumentException("no type " + name);
        if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return null;
        var found = UnityEngine.Object.FindObjectsOfType(type);
        if (found.Length <= index)
        {
            // A button on an open page may be wired to a component on a closed one (the diamond dialog's close button, to UI_Shop).
            var wanted = type;
            if (bracket < 0) return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)
                .Select(root => root.gameObject.GetComponentInChildren(wanted, true)).FirstOrDefault(c => c != null);
            throw new ArgumentException("no active " + name + "[" + index + "]");
        }
        return found[index];
    }

    static object Convert(string text, Type type)
    {
        if (type == typeof(string)) return text;
        if (type.IsEnum) return Enum.Parse(type, text, true);
        if (type == typeof(GameObject)) return GameObject.Find(text) ?? throw new ArgumentException("no active object " + text);
        if (typeof(Component).IsAssignableFrom(type)) return (GameObject.Find(text) ?? throw new ArgumentException("no active object " + text)).GetComponent(type);
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static string Show(object value)
    {
        if (value == null || (value is UnityEngine.Object destroyed && destroyed == null)) return "null";
        if (value is string s) return s;
        if (value is IDictionary d) return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => Show(k) + ": " + Show(d[k]))) + "}";
        if (value is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]";
        if (value is UnityEngine.Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            return o.name + " (" + o.GetType().Name + (go == null ? "" : go.activeInHierarchy ? ", active" : go.activeSelf ? ", active in a closed parent" : ", inactive") + ")";
        }
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>Activates the object at a path (an active object's name, then child names, active or not), as a
    /// button wired to GameObject.SetActive(true) would: the way the scene opened pages that no code opens.</summary>
    public void Open(string path)
    {
        var slash = path.IndexOf('/');
        var root = GameObject.Find(slash < 0 ? path : path.Substring(0, slash)) ?? throw new ArgumentException("no active object " + path);
        (slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1)) ?? throw new ArgumentException("no object " + path)).gameObject.SetActive(true);
    }

    /// <summary>Each active Text with its object path.</summary>
    public void Texts()
    {
        foreach (var text in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>())
            Engine.Log(PathOf(text.transform) + ": " + text.text);
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}
