// Stand-in for the engine's Resources: loads the plain files under StandIn.Engine.ResourcesRoot (path without
// extension): <path>.json with "$type" is a data asset, other <path>.json a prefab description (a template
// kept out of the scene; Instantiate clones it), any other file a TextAsset. A path with no file gives a blank
// placeholder of the asked type, named after the path's last segment. Loaded assets are cached per path. A node of
// a description may name a "prefab" (a nested prefab): it is that prefab's copy, with the node's values over it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, TextAsset> texts = new Dictionary<string, TextAsset>();
        static readonly Dictionary<string, Object> blanks = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            path = Normalize(path);
            return LoadFile(path, systemTypeInstance) ?? Blank(path, systemTypeInstance);
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }

        /// <summary>Every asset of that type in the folder and its subfolders (or the file itself), ordered by path.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            path = Normalize(path);
            string dir = Path.Combine(Engine.ResourcesRoot, path);
            var result = new List<Object>();
            if (Directory.Exists(dir))
            {
                IEnumerable<string> paths = Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
                    .Where(f => !f.EndsWith(".meta", StringComparison.Ordinal))
                    .Select(f => Normalize(Path.ChangeExtension(Path.GetRelativePath(Engine.ResourcesRoot, f), null)))
                    .Distinct().OrderBy(p => p, StringComparer.Ordinal);
                foreach (string p in paths)
                {
                    Object o = LoadFile(p, systemTypeInstance);
                    if (o != null) result.Add(o);
                }
            }
            else
            {
                Object o = LoadFile(path, systemTypeInstance);
                if (o != null) result.Add(o);
            }
            return result.ToArray();
        }

        /// <summary>The prefab description at that path, or null where there is no file (no blank is made).</summary>
        internal static GameObject Description(string path) { return LoadFile(Normalize(path), typeof(GameObject)) as GameObject; }

        internal static void ClearCache() { assets.Clear(); texts.Clear(); blanks.Clear(); }

        static string Normalize(string path) { return (path ?? "").Replace('\\', '/').Trim().Trim('/'); }

        /// <summary>The files at that path, whatever their extension.</summary>
        static string[] Files(string path)
        {
            string full = Path.Combine(Engine.ResourcesRoot, path);
            string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            if (string.IsNullOrEmpty(file) || !Directory.Exists(dir)) return new string[0];
            return Directory.GetFiles(dir, file + ".*")
                .Where(f => Path.GetFileNameWithoutExtension(f) == file && !f.EndsWith(".meta", StringComparison.Ordinal))
                .OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        /// <summary>The asset in the file at that path as the asked type, or null (no file, or another type).</summary>
        static Object LoadFile(string path, Type type)
        {
            string[] files = Files(path);
            if (files.Length == 0) return null;
            if (type == typeof(TextAsset))
            {
                if (!texts.TryGetValue(path, out TextAsset text))
                {
                    string file = files.FirstOrDefault(f => !f.EndsWith(".json", StringComparison.Ordinal)) ?? files[0];
                    texts[path] = text = new TextAsset(File.ReadAllBytes(file), Path.GetFileName(path));
                }
                return text;
            }
            if (!assets.TryGetValue(path, out Object asset))
            {
                string json = files.FirstOrDefault(f => f.EndsWith(".json", StringComparison.Ordinal));
                asset = json != null ? Parse(path, json) : new TextAsset(File.ReadAllBytes(files[0]), Path.GetFileName(path));
                assets[path] = asset;
            }
            if (asset == null) return null;
            if (type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }

        static Object Parse(string path, string file)
        {
            JsonData d;
            try { d = JsonMapper.ToObject(File.ReadAllText(file)); }
            catch (Exception e) { Engine.Log("Error: Resources: " + path + ".json is not valid JSON: " + e.Message); return null; }
            if (!d.IsObject) { Engine.Log("Error: Resources: " + path + ".json holds no object"); return null; }
            return d.ContainsKey("$type") ? DataAsset(path, d) : Prefab(path, d);
        }

        /// <summary>A data asset: an instance of "$type" with its serialized fields filled, then woken.</summary>
        static Object DataAsset(string path, JsonData d)
        {
            Type type = Engine.FindType((string)d["$type"]);
            if (type == null || !typeof(Object).IsAssignableFrom(type) || type.IsAbstract)
            {
                Engine.Log("Error: Resources: " + path + ".json names an unknown asset type " + (string)d["$type"]);
                return null;
            }
            Object asset = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateRaw(type) : (Object)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileName(path);
            Serialization.Fill(asset, d, (s, t) => Load(s, t));
            if (asset is ScriptableObject so) Lifecycle.WakeAsset(so);
            return asset;
        }

        /// <summary>A prefab description: a template object outside the scene (never active, never ticked).</summary>
        static GameObject Prefab(string path, JsonData d)
        {
            var fills = new List<(Component, JsonData, GameObject)>();
            GameObject root;
            Engine.assetBuilding++;
            try { root = Node(d, null, Path.GetFileName(path), fills); }
            finally { Engine.assetBuilding--; }
            foreach ((Component c, JsonData fields, GameObject holder) in fills)
                Serialization.Fill(c, fields, (s, t) => Reference(s, t, holder, root, path));
            return root;
        }

        static GameObject Node(JsonData d, Transform parent, string defaultName, List<(Component, JsonData, GameObject)> fills)
        {
            // A node naming a "prefab" is that prefab's copy (a nested prefab), its own values set over it.
            GameObject inner = d.ContainsKey("prefab") ? Description((string)d["prefab"]) : null;
            if (d.ContainsKey("prefab") && inner == null) Engine.Log("Error: prefab " + defaultName + ": no prefab " + (string)d["prefab"]);
            var go = inner != null ? Cloner.Template(inner, parent) : new GameObject(defaultName);
            if (d.ContainsKey("name")) go.name = (string)d["name"];
            if (parent == null) go.isAsset = true;
            else if (inner == null) { go.tf.parentT = parent; parent.children.Add(go.tf); }
            if (d.ContainsKey("tag")) go.tag = (string)d["tag"];
            if (d.ContainsKey("layer")) go.layer = (int)d["layer"];
            if (d.ContainsKey("active")) go.selfActive = (bool)d["active"];
            Func<string, Type, object> none = (s, t) => null;
            if (d.ContainsKey("position")) go.tf.lp = (Vector3)Serialization.Convert(d["position"], typeof(Vector3), none);
            if (d.ContainsKey("rotation")) go.tf.lr = Quaternion.Euler((Vector3)Serialization.Convert(d["rotation"], typeof(Vector3), none));
            if (d.ContainsKey("scale")) go.tf.ls = (Vector3)Serialization.Convert(d["scale"], typeof(Vector3), none);
            if (d.ContainsKey("components"))
            {
                foreach (JsonData cd in (IEnumerable<JsonData>)Enumerate(d["components"]))
                {
                    string typeName = cd.ContainsKey("type") ? (string)cd["type"] : null;
                    Type type = Engine.FindType(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type)) { Engine.Log("Error: prefab " + go.name + ": unknown component type " + typeName); continue; }
                    Component c = go.AddComponent(type);
                    if (c != null && cd.ContainsKey("fields")) fills.Add((c, cd["fields"], go));
                }
            }
            if (d.ContainsKey("children"))
                foreach (JsonData child in Enumerate(d["children"])) Node(child, go.tf, "GameObject", fills);
            return go;
        }

        static IEnumerable<JsonData> Enumerate(JsonData array)
        {
            if (array == null || !array.IsArray) yield break;
            for (int i = 0; i < array.Count; i++) yield return array[i];
        }

        /// <summary>"@a/b" is a child of the holder (or of the prefab's root) by path; any other string a Resources path.</summary>
        static object Reference(string s, Type type, GameObject holder, GameObject root, string prefabPath)
        {
            if (!s.StartsWith("@", StringComparison.Ordinal)) return Load(s, type);
            string childPath = s.Substring(1);
            Transform t = childPath.Length == 0 ? holder.tf : holder.tf.Find(childPath) ?? root.tf.Find(childPath);
            if (t == null) { Engine.Log("Error: prefab " + prefabPath + ": no child " + childPath); return null; }
            if (type == typeof(GameObject)) return t.gameObject;
            if (typeof(Component).IsAssignableFrom(type)) return t.GetComponent(type);
            return null;
        }

        /// <summary>The blank placeholder for a path with no file: a template GameObject or a blank asset of the asked type.</summary>
        static Object Blank(string path, Type type)
        {
            string key = path + "|" + type.FullName;
            if (blanks.TryGetValue(key, out Object blank)) return blank;
            string name = Path.GetFileName(path);
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go;
                Engine.assetBuilding++;
                try { go = new GameObject(name) { isAsset = true }; }
                finally { Engine.assetBuilding--; }
                if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) blank = go.AddComponent(type);
                else blank = type == typeof(Object) || type == typeof(GameObject) ? go : null;
            }
            else if (!type.IsAbstract)
            {
                blank = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : (Object)Activator.CreateInstance(type, true);
                blank.name = name;
            }
            blanks[key] = blank;
            return blank;
        }
    }
}
