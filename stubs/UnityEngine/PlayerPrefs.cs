// Stand-in for the engine's PlayerPrefs: ints and strings (all the scripts keep) kept in a plain file, one
// "type key=value" a line, at the path the setting PLAYER_PREFS gives (default: playerprefs.txt in
// the working folder). Save writes the file; the player reads it when it starts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        /// <summary>
        /// The path is read from the environment on every access, so Save and Load use wherever
        /// PLAYER_PREFS points at that moment; Unity instead keeps its prefs in a store of its own
        /// on each platform.
        /// </summary>
        public static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "playerprefs.txt"; } }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value ?? ""; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }

        public static IEnumerable<string> Lines()
        {
            return values.Select(p => (p.Value is int ? "int " : "string ") + p.Key + "=" + Format(p.Value));
        }

        static string Format(object v)
        {
            return v is string s ? s.Replace("\\", "\\\\").Replace("\n", "\\n") : v.ToString();
        }

        public static void Save() { File.WriteAllLines(FilePath, Lines()); }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int space = line.IndexOf(' '), eq = line.IndexOf('=', space + 1);
                if (space < 0 || eq < 0) continue;
                string type = line.Substring(0, space), key = line.Substring(space + 1, eq - space - 1), raw = line.Substring(eq + 1);
                if (type == "int") values[key] = int.Parse(raw, CultureInfo.InvariantCulture);
                else values[key] = raw.Replace("\\n", "\n").Replace("\\\\", "\\");
            }
        }
    }
}
