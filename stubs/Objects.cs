// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour) for this project. Plain C#: every GameObject made with `new GameObject(name)` is
// in the scene; GameObject.prefab(name) makes one that is not (a prefab, for Instantiate and
// Resources.register). A child belongs to the scene when its root does. Destroy takes effect at
// the end of the frame (see Engine in Frames.cs). Build a scene object inactive
// (SetActive(false)), set its fields, then SetActive(true): Awake runs then, as after loading.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Marks a non-public field that Instantiate copies like a public one.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		static int lastId;
		readonly int id = ++lastId;
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID() { return id; }

		internal virtual bool alive { get { return !destroyed; } }

		/// <summary>False for null and for a destroyed object.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.alive; }

		/// <summary>A destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Clones a GameObject (or a component's GameObject, returning the matching component) with
		/// its children and components; the clone is in the scene. See Clone.cs.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone.instantiate(original, position, rotation);
		}

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			if (!ReferenceEquals(o, null))
				Engine.doomed.Add(o);
		}

		/// <summary>Keeps the object's root through Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			if (g != null)
				g.transform.root.gameObject.kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>Active scene objects of the type, in an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in GameObject.all)
			{
				if (!g.alive || !g.inScene || !g.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(g))
					found.Add(g);
				foreach (Component c in g.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			Object[] result = (Object[])System.Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>Every live GameObject, prefabs included, in the order they were made.</summary>
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab, kept, active = true;

		/// <summary>Set by the host; "MainCamera" marks Camera.main.</summary>
		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			attach(transform);
			all.Add(this);
		}

		/// <summary>A GameObject that is not in the scene: a prefab for Instantiate.</summary>
		public static GameObject prefab(string name)
		{
			GameObject g = new GameObject(name);
			g.isPrefab = true;
			return g;
		}

		internal bool inScene { get { return !transform.root.gameObject.isPrefab; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Activating runs Awake on the components that have not had it; deactivating stops the
		/// coroutines of the scripts it hides.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Engine.awakeTree(this);
			else
				foreach (Coroutine c in Engine.coroutines)
					if (!c.owner.gameObject.activeInHierarchy)
						c.done = true;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>Components of the type on this object and its active children.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			collect(type, found);
			return found.ToArray();
		}

		void collect(Type type, List<Component> found)
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					found.Add(c);
			foreach (Transform child in transform.children)
				child.gameObject.collect(type, found);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			attach(c);
			Engine.awake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal void attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		/// <summary>Calls the method on every MonoBehaviour of this object that has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			Engine.sendAll(this, methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>Active scene objects with the tag.</summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.FindAll(g => g.alive && g.tag == tag && g.inScene && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner?.transform; } }

		public override string name { get { return owner?.name; } }

		internal override bool alive { get { return !destroyed && owner != null && !owner.destroyed; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
	}

	/// <summary>
	/// A script. The engine calls its Awake, Start, Update, LateUpdate and OnTriggerEnter by name,
	/// public or not (see Engine in Frames.cs).
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Runs the routine at once up to its first yield, then once a frame after Update while this
		/// object stays active. Yield null (next frame), WaitForSeconds (scaled time), a Coroutine or
		/// another IEnumerator (waits until it ends).
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			if (!gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine not started: " + name + " is inactive");
				c.done = true;
				return c;
			}
			Engine.coroutines.Add(c);
			c.step();
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		/// <summary>Starts the method of that name, which returns an IEnumerator.</summary>
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object[] args = value == null ? new object[0] : new[] { value };
			System.Reflection.MethodInfo m = Engine.method(GetType(), methodName, args.Length);
			IEnumerator routine = m == null ? null : Engine.call(this, m, args) as IEnumerator;
			if (routine == null)
			{
				Engine.fail(new MissingMethodException(GetType().Name, methodName));
				return new Coroutine(this, null) { done = true };
			}
			return StartCoroutine(routine);
		}
	}

	/// <summary>
	/// Position, rotation and scale relative to the parent: the world position is the parent's
	/// world position plus the parent's rotation of (parent scale times localPosition).
	/// foreach gives the children.
	/// </summary>
	public sealed class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale
		{
			get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
		}

		/// <summary>Setting it keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				parentT?.children.Remove(this);
				parentT = value;
				parentT?.children.Add(this);
				position = p;
				rotation = r;
				localScale = parentT == null ? s : divide(s, parentT.lossyScale);
			}
		}

		/// <summary>Makes this a child of parent keeping its local values (used by Instantiate).</summary>
		internal void attachTo(Transform parent)
		{
			parentT = parent;
			parent.children.Add(this);
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentT == null ? q : parentT.TransformPoint(q);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentT != null)
				p = parentT.InverseTransformPoint(p);
			return divide(Quaternion.Inverse(localRotation) * (p - localPosition), localScale);
		}

		/// <summary>Rotates a direction from local to world space (scale aside).</summary>
		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }

		static Vector3 divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
