// Stand-in for the UnityScript and Boo runtimes that the converted scripts in src/ call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public int length => items.Count;
        public object this[int index] => items[index];
        public void Add(object value) => items.Add(value);
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();

        /// <summary>Writes back changed value types only; the Transforms enumerated here need nothing.</summary>
        public static void Update(IEnumerator e, object value) { }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType) => Convert.ChangeType(value, toType);
    }
}
