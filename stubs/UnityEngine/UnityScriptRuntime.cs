// Stand-in for the UnityScript and Boo runtime helpers that scripts compiled from UnityScript call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Boo.Lang
{
    // Named by the compiled scripts' imports; they call nothing in it.
    internal static class Builtins { }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // UnityScript's "+" on strings.
        public static string op_Addition(string a, string b) { return string.Concat(a, b); }

        // UnityScript's truth of a late-bound value: null, false, 0 and "" are false.
        public static bool ToBool(object value)
        {
            if (value == null) return false;
            if (value is bool b) return b;
            if (value is string s) return s.Length > 0;
            if (value is UnityEngine.Object o) return o;
            if (value is IConvertible c) return c.ToDouble(null) != 0.0;
            return true;
        }
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object value)
        {
            return value is IEnumerable e ? e.GetEnumerator() : new object[] { value }.GetEnumerator();
        }

        // A late-bound read of a field or property by name; an unknown member gives null.
        public static object GetProperty(object target, string name)
        {
            if (target == null) return null;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
            PropertyInfo p = target.GetType().GetProperty(name, flags);
            if (p != null) return p.GetValue(target);
            FieldInfo f = target.GetType().GetField(name, flags);
            return f == null ? null : f.GetValue(target);
        }
    }

    // UnityScript's growable Array.
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();
        public int length { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public void Add(object value) { items.Add(value); }
        public object Shift()
        {
            object first = items[0];
            items.RemoveAt(0);
            return first;
        }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
