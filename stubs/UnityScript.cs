// Stand-in for the UnityScript runtime (not the runtime itself): the one type that scripts
// compiled from that language use.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>A growable list of objects.</summary>
	public class Array : IEnumerable
	{
		List<object> items = new List<object>();
		public void Push(object value) { items.Add(value); }
		public void Remove(object value) { items.Remove(value); }
		public void Clear() { items.Clear(); }
		public IEnumerator GetEnumerator() { return items.ToArray().GetEnumerator(); }
	}
}
