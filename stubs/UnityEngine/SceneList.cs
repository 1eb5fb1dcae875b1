// Reads the plain scene lists in scenes/: the stand-in for the engine's scene files.
//
//   # a comment
//   parent/child tag=hero layer=8 active=false position=(0,1,0) scale=(1,1,1)
//       SomeComponent field=value other=(1,2) ref=@other/object list=[a,b,c]
//
// An object starts at the beginning of a line with its path; indented lines go on with it. A word
// without "=" names a component to add (an engine type or a script); key=value sets a field or
// property of the last component named, or of the object itself before any (tag, layer, active,
// prefab, position, scale, rotation). "@path" refers to another object of the list, as the object
// or its component of the field's type. prefab=true keeps an object out of the scene, for
// Instantiate. The folder is the setting SCENES_DIR, else the nearest scenes/ above the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class SceneList
    {
        public static string Folder()
        {
            string set = Environment.GetEnvironmentVariable("SCENES_DIR");
            if (!string.IsNullOrEmpty(set)) return set;
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    if (Directory.Exists(Path.Combine(dir.FullName, "scenes"))) return Path.Combine(dir.FullName, "scenes");
            return "scenes";
        }

        public static bool Exists(string name) { return File.Exists(Path.Combine(Folder(), name)); }

        class Entry
        {
            public GameObject go;
            public List<(Component target, List<string> settings)> parts = new List<(Component, List<string>)>();
            public List<string> own = new List<string>();
        }

        // Creates the scene's objects and sets their values; returns the roots, in order.
        internal static List<GameObject> Load(string name)
        {
            string path = Path.Combine(Folder(), name);
            if (!File.Exists(path)) throw new FileNotFoundException("no scene list " + path);
            var entries = new List<Entry>();
            var byPath = new Dictionary<string, GameObject>();
            var roots = new List<GameObject>();
            Entry current = null;
            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(path))
            {
                lineNo++;
                string line = raw.TrimEnd();
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                List<string> words = Split(line);
                if (!char.IsWhiteSpace(line[0]))
                {
                    string objPath = words[0];
                    words.RemoveAt(0);
                    int slash = objPath.LastIndexOf('/');
                    var go = new GameObject(slash < 0 ? objPath : objPath.Substring(slash + 1));
                    if (slash >= 0)
                    {
                        if (!byPath.TryGetValue(objPath.Substring(0, slash), out GameObject parent))
                            throw new FormatException(name + ":" + lineNo + ": parent of " + objPath + " is not listed before it");
                        go.transform.SetParent(parent.transform, false);
                        go.isPrefab = parent.isPrefab;
                    }
                    else roots.Add(go);
                    byPath[objPath] = go;
                    current = new Entry { go = go };
                    entries.Add(current);
                }
                if (current == null) throw new FormatException(name + ":" + lineNo + ": no object to go on with");
                foreach (string w in words)
                {
                    if (w.Contains("=") && !w.StartsWith("="))
                    {
                        if (current.parts.Count == 0) current.own.Add(w);
                        else current.parts[current.parts.Count - 1].settings.Add(w);
                        continue;
                    }
                    Type type = FindType(w) ?? throw new FormatException(name + ":" + lineNo + ": no component type " + w);
                    Component c = type == typeof(Transform) ? current.go.transform : (Component)Activator.CreateInstance(type);
                    if (!(c is Transform)) current.go.Attach(c);
                    current.parts.Add((c, new List<string>()));
                }
            }
            foreach (var e in entries)
            {
                foreach (string s in e.own) SetOwn(e.go, s, byPath);
                foreach (var part in e.parts)
                    foreach (string s in part.settings) Set(part.target, s, byPath, name);
            }
            return roots.Where(r => !r.isPrefab).ToList();
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(name) ?? asm.GetType("UnityEngine." + name);
                if (t != null && typeof(Component).IsAssignableFrom(t)) return types[name] = t;
            }
            return null;
        }

        // Splits on white space, keeping "quoted strings", (vectors) and [lists] whole.
        static List<string> Split(string line)
        {
            var words = new List<string>();
            var sb = new StringBuilder();
            int depth = 0;
            bool quoted = false;
            foreach (char ch in line)
            {
                if (ch == '"') quoted = !quoted;
                else if (!quoted && (ch == '(' || ch == '[')) depth++;
                else if (!quoted && (ch == ')' || ch == ']')) depth--;
                if (char.IsWhiteSpace(ch) && !quoted && depth == 0)
                {
                    if (sb.Length > 0) { words.Add(sb.ToString()); sb.Clear(); }
                    continue;
                }
                sb.Append(ch);
            }
            if (sb.Length > 0) words.Add(sb.ToString());
            return words;
        }

        static void SetOwn(GameObject go, string setting, Dictionary<string, GameObject> byPath)
        {
            int eq = setting.IndexOf('=');
            string key = setting.Substring(0, eq), value = setting.Substring(eq + 1);
            switch (key)
            {
                case "tag": go.tag = Unquote(value); break;
                case "layer": go.layer = int.Parse(value, CultureInfo.InvariantCulture); break;
                case "active": go.SetActive(bool.Parse(value)); break;
                case "prefab":
                    go.isPrefab = bool.Parse(value);
                    foreach (var t in go.GetComponentsInChildren<Transform>()) t.gameObject.isPrefab = go.isPrefab;
                    break;
                case "position": go.transform.localPosition = (Vector3)Convert(value, typeof(Vector3), byPath); break;
                case "scale": go.transform.localScale = (Vector3)Convert(value, typeof(Vector3), byPath); break;
                case "rotation": go.transform.localRotation = Quaternion.Euler(0f, 0f, float.Parse(value, CultureInfo.InvariantCulture)); break;
                default: throw new FormatException("unknown object setting " + key + " on " + go.name);
            }
        }

        static void Set(Component target, string setting, Dictionary<string, GameObject> byPath, string scene)
        {
            int eq = setting.IndexOf('=');
            string key = setting.Substring(0, eq), value = setting.Substring(eq + 1);
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(key, all | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, Convert(value, f.FieldType, byPath)); return; }
                PropertyInfo p = t.GetProperty(key, all | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType, byPath)); return; }
            }
            throw new FormatException(scene + ": " + target.GetType().Name + " on " + target.name + " has no field " + key);
        }

        static string Unquote(string v) { return v.Length >= 2 && v[0] == '"' && v[v.Length - 1] == '"' ? v.Substring(1, v.Length - 2).Replace("\\n", "\n") : v; }

        static float[] Numbers(string v)
        {
            return v.Trim('(', ')').Split(',').Select(n => float.Parse(n.Trim(), CultureInfo.InvariantCulture)).ToArray();
        }

        static object Convert(string v, Type type, Dictionary<string, GameObject> byPath)
        {
            if (type == typeof(string)) return Unquote(v);
            if (type == typeof(int)) return int.Parse(v, CultureInfo.InvariantCulture);
            if (type == typeof(float)) return float.Parse(v, CultureInfo.InvariantCulture);
            if (type == typeof(bool)) return bool.Parse(v);
            if (type.IsEnum) return Enum.Parse(type, v);
            if (type == typeof(Vector2)) { var n = Numbers(v); return new Vector2(n[0], n[1]); }
            if (type == typeof(Vector3)) { var n = Numbers(v); return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f); }
            if (type == typeof(Color)) { var n = Numbers(v); return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f); }
            if (type == typeof(Rect)) { var n = Numbers(v); return new Rect(n[0], n[1], n[2], n[3]); }
            if (type.IsArray)
            {
                string inner = v.Trim();
                inner = inner.Substring(1, inner.Length - 2);
                var items = SplitList(inner);
                Array arr = Array.CreateInstance(type.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(Convert(items[i], type.GetElementType(), byPath), i);
                return arr;
            }
            // The value only becomes the name of a new blank sprite, one unit square, instead of
            // an image loaded from an asset as in Unity's scenes; code that tells sprites apart
            // here can only go by that name.
            if (type == typeof(Sprite)) return new Sprite { name = v };
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (v == "null") return null;
                if (!v.StartsWith("@") || !byPath.TryGetValue(v.Substring(1), out GameObject go))
                    throw new FormatException("no object " + v + " for a field of type " + type.Name);
                if (type == typeof(GameObject) || type == typeof(Object)) return go;
                return go.GetComponent(type) ?? throw new FormatException(v + " has no " + type.Name);
            }
            throw new FormatException("cannot set a value of type " + type.Name);
        }

        static List<string> SplitList(string inner)
        {
            var items = new List<string>();
            var sb = new StringBuilder();
            int depth = 0;
            foreach (char ch in inner)
            {
                if (ch == '(' || ch == '[') depth++;
                if (ch == ')' || ch == ']') depth--;
                if (ch == ',' && depth == 0) { items.Add(sb.ToString().Trim()); sb.Clear(); continue; }
                sb.Append(ch);
            }
            if (sb.ToString().Trim().Length > 0) items.Add(sb.ToString().Trim());
            return items;
        }
    }
}
