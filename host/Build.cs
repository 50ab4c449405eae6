// Part of host/, the stand-in for Unity's scene files: the few helpers the scene builders use to
// make scene objects and prefabs with blank placeholder art (no sprites, no sounds).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Build
{
	/// <summary>
	/// A scene object, built inactive: add its components and children, then SetActive(true),
	/// which runs Awake as a scene load does.
	/// </summary>
	public static GameObject sceneObject(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>An object outside the scene, for the pool, Instantiate and Resources.</summary>
	public static GameObject prefab(string name)
	{
		return GameObject.prefab(name);
	}

	/// <summary>A child of parent (of a prefab too) at the local position x, y, z.</summary>
	public static GameObject child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Adds a component and sets its fields. As Unity's scene loading does, the serialized fields
	/// left unset hold no null: empty arrays and lists, and [Serializable] classes with their own
	/// fields blank.
	/// </summary>
	public static T add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T component = go.AddComponent<T>();
		blank(component, 0);
		set?.Invoke(component);
		return component;
	}

	static void blank(object o, int depth)
	{
		for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				Type type = f.FieldType;
				if (f.GetValue(o) != null || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)
					|| !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
					continue;
				if (type.IsArray)
					f.SetValue(o, Array.CreateInstance(type.GetElementType(), 0));
				else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(o, Activator.CreateInstance(type));
				else if (depth < 7 && type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false)
					&& !typeof(UnityEngine.Object).IsAssignableFrom(type) && !(type.Namespace ?? "").StartsWith("System")
					&& type.GetConstructor(Type.EmptyTypes) != null)
				{
					object made = Activator.CreateInstance(type);
					blank(made, depth + 1);
					f.SetValue(o, made);
				}
			}
	}

	/// <summary>A child at x, y holding a text: a GUIText whose size FontSizeUpdater fits to the screen.</summary>
	public static GameObject text(GameObject parent, string name, float x = 0, float y = 0)
	{
		GameObject go = child(parent, name, x, y);
		add<GUIText>(go, t => t.fontSize = 20);
		add<FontSizeUpdater>(go);
		return go;
	}

	/// <summary>A child with a rectangular LocalAreaInfo of w x h world units centred at x, y.</summary>
	public static LocalAreaInfo area(GameObject parent, string name, float x, float y, float w, float h)
	{
		return rectangle(child(parent, name, x, y), w, h);
	}

	/// <summary>A rectangular LocalAreaInfo of w x h world units on the object itself.</summary>
	public static LocalAreaInfo rectangle(GameObject go, float w, float h)
	{
		return add<LocalAreaInfo>(go, a =>
		{
			a.type = AreaType.RECTANGLE;
			a.width = w;
			a.height = h;
		});
	}

	/// <summary>The scene's pool: an object tagged "Pool" with a PoolComponent holding the prefabs.</summary>
	public static PoolComponent pool(params GameObject[] prefabs)
	{
		GameObject go = sceneObject("Pool");
		go.tag = "Pool";
		PoolComponent pool = add<PoolComponent>(go);
		pool.poolConfigs = Array.ConvertAll(prefabs, p => new PoolConfig { prefab = p, maxCachedObjects = 10 });
		go.SetActive(true);
		return pool;
	}

	/// <summary>A placeholder clip: a name and a length in seconds.</summary>
	public static AnimationClip clip(string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}

	/// <summary>A child holding a silent AudioSource (it records whether it plays).</summary>
	public static AudioSource audio(GameObject parent, string name)
	{
		return add<AudioSource>(child(parent, name));
	}

	public static ControlPosition position(ControlLocation location, float x, float y)
	{
		return new ControlPosition { location = location, offset = new Vector2(x, y) };
	}
}
