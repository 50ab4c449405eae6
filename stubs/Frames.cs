// Stand-in for Unity's player loop (Time, coroutines, script messages, trigger checks) for this
// project. The host drives it:
//   Engine.frame(seconds)  runs one frame: Time advances; Start (once, before the first Update)
//                          and Update on every MonoBehaviour of an active scene object;
//                          coroutines; animations advance; LateUpdate; OnTriggerEnter for colliders
//                          that began to overlap; pending Destroy calls; a pending LoadLevel;
//                          one-frame input is cleared.
//   Engine.reset()         forgets every object, pending destroy, coroutine, Time, Input, the
//                          Resources registry and Application's callback and flags (for tests).
//   Engine.errors          exceptions thrown by script messages and coroutines. Like Unity, the
//                          frame goes on; each is also written to standard error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<Exception> errors = new List<Exception>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void frame(float seconds)
		{
			Time.advance(seconds);
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.all.ToArray())
				if (g.alive && g.inScene && g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour b)
							scripts.Add(b);
			foreach (MonoBehaviour b in scripts)
				if (!b.started && runs(b))
				{
					awake(b);
					b.started = true;
					send(b, "Start");
				}
			foreach (MonoBehaviour b in scripts)
				if (b.started && runs(b))
					send(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && !(c.owner && c.owner.gameObject.activeInHierarchy))
					c.done = true;
				if (!c.done && c.ready)
					c.step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Animation a in Object.FindObjectsOfType(typeof(Animation)))
				a.advance(Time.deltaTime);
			foreach (MonoBehaviour b in scripts)
				if (b.started && runs(b))
					send(b, "LateUpdate");
			triggers();
			Object[] dying = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in dying)
				destroyNow(o);
			Application.loadPending();
			GameObject.all.RemoveAll(g => g.destroyed);
			Input.endFrame();
		}

		public static void reset()
		{
			foreach (GameObject g in GameObject.all)
				kill(g);
			GameObject.all.Clear();
			doomed.Clear();
			coroutines.Clear();
			touching.Clear();
			errors.Clear();
			Time.reset();
			Input.reset();
			Screen.width = 1024;
			Screen.height = 768;
			Resources.registered.Clear();
			Application.reset();
		}

		static bool runs(MonoBehaviour b) { return b && b.gameObject.activeInHierarchy; }

		/// <summary>Awake, once, for a script of an active scene object.</summary>
		internal static void awake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken && b.gameObject.inScene && b.gameObject.activeInHierarchy)
			{
				b.awoken = true;
				send(b, "Awake");
			}
		}

		internal static void awakeTree(GameObject g)
		{
			if (!g.inScene || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray())
				awake(c);
			foreach (Transform child in g.transform.children.ToArray())
				awakeTree(child.gameObject);
		}

		/// <summary>The method that a script of this type runs under that name (public or not).</summary>
		internal static MethodInfo method(Type type, string name, int arguments)
		{
			if (methods.TryGetValue((type, name, arguments), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == arguments)
					{
						found = m;
						break;
					}
			return methods[(type, name, arguments)] = found;
		}

		internal static object call(Component c, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				fail(e.InnerException);
			}
			catch (ArgumentException e)
			{
				fail(e);
			}
			return null;
		}

		internal static void fail(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine(e);
		}

		static void send(MonoBehaviour b, string name)
		{
			MethodInfo m = method(b.GetType(), name, 0);
			if (m != null)
				call(b, m, new object[0]);
		}

		/// <summary>Calls name(value), or name() when there is no such method, on every script of g.</summary>
		internal static void sendAll(GameObject g, string name, object value)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour) || !c)
					continue;
				MethodInfo m = method(c.GetType(), name, 1);
				if (m != null)
					call(c, m, new[] { value });
				else if ((m = method(c.GetType(), name, 0)) != null)
					call(c, m, new object[0]);
			}
		}

		/// <summary>OnTriggerEnter on both sides for each pair of active colliders that began to overlap.</summary>
		static void triggers()
		{
			Collider[] colliders = (Collider[])Object.FindObjectsOfType(typeof(Collider));
			Vector3[] at = System.Array.ConvertAll(colliders, c => c.transform.position);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> begun = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					(Collider, Collider) pair = (colliders[i], colliders[j]);
					if (pair.Item1.gameObject != pair.Item2.gameObject && pair.Item1.overlaps(at[i], pair.Item2, at[j]))
					{
						now.Add(pair);
						if (!touching.Contains(pair))
							begun.Add(pair);
					}
				}
			touching = now;
			foreach ((Collider a, Collider b) in begun)
			{
				if (a.active && b.active)
					sendAll(a.gameObject, "OnTriggerEnter", b);
				if (a.active && b.active)
					sendAll(b.gameObject, "OnTriggerEnter", a);
			}
		}

		internal static void destroyNow(Object o)
		{
			if (o is GameObject g)
			{
				if (!g.destroyed)
				{
					g.transform.parentT?.children.Remove(g.transform);
					kill(g);
				}
			}
			else if (o is Component c && !(o is Transform))
			{
				c.destroyed = true;
				c.gameObject?.components.Remove(c);
			}
			else if (!(o is Transform))
				o.destroyed = true;
		}

		static void kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children)
				kill(child.gameObject);
		}
	}

	public static class Time
	{
		/// <summary>Seconds of this frame, times timeScale.</summary>
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get; private set; }
		/// <summary>Unscaled seconds since the start; counts while timeScale is 0.</summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale = 1;
		internal static int frameCount;

		internal static void advance(float seconds)
		{
			frameCount++;
			deltaTime = seconds * timeScale;
			time += deltaTime;
			realtimeSinceStartup += seconds;
		}

		internal static void reset()
		{
			frameCount = 0;
			deltaTime = time = realtimeSinceStartup = 0;
			timeScale = 1;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running routine of a MonoBehaviour (see MonoBehaviour.StartCoroutine).</summary>
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		float resumeAt = -1;
		Coroutine inner;
		int yieldedFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>Whether what it last yielded is over: a later frame, the time, the inner routine.</summary>
		internal bool ready
		{
			get
			{
				if (inner != null)
					return inner.done;
				return Time.frameCount > yieldedFrame && Time.time >= resumeAt;
			}
		}

		internal void step()
		{
			bool more = false;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.fail(e);
			}
			if (!more)
			{
				done = true;
				return;
			}
			object yielded = routine.Current;
			yieldedFrame = Time.frameCount;
			resumeAt = -1;
			inner = null;
			if (yielded is WaitForSeconds w)
				resumeAt = Time.time + w.seconds;
			else if (yielded is Coroutine c)
				inner = c;
			else if (yielded is IEnumerator e)
				inner = owner.StartCoroutine(e);
		}
	}
}
