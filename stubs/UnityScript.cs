// Stand-in for the UnityScript and Boo runtime libraries that ship with Unity 4: the untyped Array
// and the enumeration helper that scripts converted from UnityScript still call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public void Add (object value)
		{
			items.Add(value);
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator (object obj)
		{
			return ((IEnumerable)obj).GetEnumerator();
		}

		// Boo writes a changed value type back into the collection here; Transforms are references,
		// so there is nothing to write.
		public static void Update (IEnumerator enumerator, object value)
		{
		}
	}
}
