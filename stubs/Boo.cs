// Stand-in for the Boo and UnityScript runtimes (not the runtimes themselves): the few calls that
// scripts compiled from those languages make.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	public class DuckTypedAttribute : Attribute { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}
		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
		public static object op_Addition(object lhs, object rhs)
		{
			if (lhs is string || rhs is string) return string.Concat(lhs, rhs);
			return Convert.ToDouble(lhs) + Convert.ToDouble(rhs);
		}
	}
}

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
