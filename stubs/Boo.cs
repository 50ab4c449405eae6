// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices, Boo.Lang.GenericGenerator and
// GenericGeneratorEnumerator) for this project, whose scripts were compiled from UnityScript.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Numbers compare by value, a bool counting as 0 or 1; a destroyed UnityEngine.Object
		/// equals null; anything else by Equals.
		/// </summary>
		public static bool EqualityOperator(object a, object b)
		{
			if (a is UnityEngine.Object || b is UnityEngine.Object)
			{
				if (a != null && !(a is UnityEngine.Object) || b != null && !(b is UnityEngine.Object))
					return false;
				return (UnityEngine.Object)a == (UnityEngine.Object)b;
			}
			if (a == null || b == null)
				return a == b;
			if (number(a) && number(b))
				return Convert.ToDouble(a, CultureInfo.InvariantCulture) == Convert.ToDouble(b, CultureInfo.InvariantCulture);
			return a.Equals(b);
		}

		static bool number(object o) { return o is bool || o is IConvertible && !(o is string) && !(o is char) && !(o is DateTime) && !(o is Enum); }

		/// <summary>The value as the type: itself when it is one, else converted (numbers).</summary>
		public static object Coerce(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (value is IConvertible && (type.IsPrimitive || type == typeof(decimal) || type == typeof(string)))
				return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot cast " + value.GetType() + " to " + type);
		}
	}
}

namespace Boo.Lang
{
	/// <summary>An IEnumerable whose enumerator is a GenericGeneratorEnumerator.</summary>
	[Serializable]
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>
	/// A generator written as a state machine: MoveNext switches on _state; Yield(state, value)
	/// stores the next state and the current value and returns true; YieldDefault(state) stores the
	/// state and returns false (the end).
	/// </summary>
	[Serializable]
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected int _state;
		protected T _current;

		public T Current { get { return _current; } }
		object IEnumerator.Current { get { return _current; } }

		public abstract bool MoveNext();

		public void Reset() { _state = 0; }
		public void Dispose() { }

		protected bool Yield(int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}

		protected bool YieldDefault(int state)
		{
			_state = state;
			_current = default(T);
			return false;
		}
	}
}
