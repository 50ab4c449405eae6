// Stand-in for Unity's Object.Instantiate for this project. The clone of a GameObject has the
// same children and components; each component is made with its own parameterless constructor,
// then its serialized fields are copied: public ones, or [SerializeField] ones, walking the base
// classes, [NonSerialized] aside. Fields that hold a GameObject or component of the cloned
// hierarchy point at its clone; other objects are shared. Arrays and List<T> are copied, and
// instances of [Serializable] classes (not UnityEngine.Object) are copied the same way, field by
// field, as Unity stores them by value. Awake then runs on the clone's active components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	static class Clone
	{
		internal static Object instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = tree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					fields(pair.Key, pair.Value, map, 0);
			Engine.awakeTree(copy);
			return map[original];
		}

		static GameObject tree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			Transform from = source.transform, to = copy.transform;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			map[source] = copy;
			map[from] = to;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component k = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.attach(k);
					map[c] = k;
				}
			foreach (Transform child in from.children)
				tree(child.gameObject, map).transform.attachTo(to);
			return copy;
		}

		static void fields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && serialized(f.FieldType))
						f.SetValue(to, value(f.GetValue(from), map, depth));
		}

		/// <summary>Types that Unity stores: plain values, objects, arrays and lists of them, [Serializable] classes.</summary>
		static bool serialized(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && serialized(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return serialized(t.GetGenericArguments()[0]);
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& !(t.Namespace ?? "").StartsWith("System");
		}

		static object value(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			if (v is Object o)
				return map.TryGetValue(o, out Object clone) ? clone : o;
			if (v is System.Array a)
			{
				System.Array copy = System.Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(value(a.GetValue(i), map, depth), i);
				return copy;
			}
			if (v is IList list)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list)
					copy.Add(value(e, map, depth));
				return copy;
			}
			// Unity stores nested classes only a few levels deep; deeper ones come back empty.
			if (depth > 7)
				return null;
			Type t = v.GetType();
			object made = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			fields(v, made, map, depth + 1);
			return made;
		}
	}
}
