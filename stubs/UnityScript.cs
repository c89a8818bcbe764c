// Stand-in for the UnityScript runtime's Array that the converted scripts in src/ call.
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
}
