// Stand-in for the UnityScript and Boo runtimes that Unity ships: UnityScript's growable Array, and
// the Boo.Lang.Runtime namespace that PlayerName names.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public int length { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public void Push(object value) { items.Add(value); }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices { }
}
