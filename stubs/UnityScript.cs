// Stand-in for UnityScript's runtime (UnityScript.Lang.Array, UnityRuntimeServices)
// for this project, whose scripts were compiled from UnityScript.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>UnityScript's growable list of any values.</summary>
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } }

		public void Add(object value) { items.Add(value); }
		public void Clear() { items.Clear(); }
		public void RemoveAt(int index) { items.RemoveAt(index); }

		/// <summary>The items in a new array of the element type.</summary>
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++)
				result.SetValue(items[i], i);
			return result;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection) { return ((IEnumerable)collection).GetEnumerator(); }

		/// <summary>
		/// Writes a changed loop value back into the collection. The project loops only over
		/// objects (AnimationState), which are changed in place, so there is nothing to write.
		/// </summary>
		public static void Update(IEnumerator e, object value) { }
	}
}
