/*
 * Builds a bare pool by hand for each test and records what the pool tells its listener. The pool
 * holds a Shot prefab that caches up to five objects and a Spark prefab with no cap set. Each
 * event string carries the object's active state at call time, so the tests check both the order
 * of calls and that an object is already inactive when freed is raised. xUnit makes a new instance
 * for every test, and Engine.reset in the constructor clears the scene before each one.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// PoolComponent hands out pooled objects, takes them back and tells its listeners.
/// </summary>
[Collection("Engine")]
public class PoolComponentTests
{
	class Listener : PoolComponentListener
	{
		public readonly List<string> events = new List<string>();

		public void created(InfoComponent info)
		{
			events.Add("created " + info.name + (info.gameObject.activeInHierarchy ? " active" : " inactive"));
		}

		public void freed(InfoComponent info)
		{
			events.Add("freed " + info.name + (info.gameObject.activeInHierarchy ? " active" : " inactive"));
		}
	}

	readonly PoolComponent pool;
	readonly Listener listener = new Listener();
	readonly GameObject shot;
	readonly GameObject spark;

	public PoolComponentTests()
	{
		Engine.reset();
		shot = GameObject.prefab("Shot");
		shot.AddComponent(typeof(InfoComponent));
		spark = GameObject.prefab("Spark");
		spark.AddComponent(typeof(InfoComponent));
		GameObject poolObject = new GameObject("Pool");
		// The pool object is tagged before the static getPoolComponent call that reaches it for
		// init.
		poolObject.tag = "Pool";
		pool = (PoolComponent)poolObject.AddComponent(typeof(PoolComponent));
		pool.poolConfigs = new[] { new PoolConfig { prefab = shot, maxCachedObjects = 5 }, new PoolConfig { prefab = spark } };
		PoolComponent.getPoolComponent().init();
		// The listener is added after init, so nothing init does shows up in the recorded events.
		pool.addListener(listener);
	}

	static InfoComponent info(GameObject go)
	{
		return PoolComponent.getInfo(go);
	}

	[Fact]
	public void aFreedObjectGoesBackToItsPoolAndComesOutReset()
	{
		GameObject first = pool.create("Shot");
		Assert.True(first.activeInHierarchy);
		Assert.NotSame(shot, first);
		Assert.Same(pool, info(first).poolComponent);
		info(first).setPaused(true);
		first.transform.position = new Vector3(3, 4, 5);

		// destroy() of a pooled object frees it.
		info(first).destroy();
		Assert.False(first.activeInHierarchy);
		Assert.Equal(new[] { "created Shot(Clone) active", "freed Shot(Clone) inactive" }, listener.events);

		GameObject second = pool.create(shot);
		// Creating by prefab and by name draw on the same pool, so the freed object comes back.
		Assert.Same(first, second);
		Assert.Equal(Vector3.zero, second.transform.position);
		Assert.False(info(second).paused);
		Assert.NotSame(first, pool.create("Shot"));
		// Reuse raises created again: created, freed, created for the reused object, then created
		// for a new one, four in all.
		Assert.Equal(4, listener.events.Count);
	}

	[Fact]
	public void aPoolWithoutRoomDestroysWhatIsFreed()
	{
		// Spark's config sets no maxCachedObjects, so there is no room and a freed Spark is
		// destroyed.
		GameObject first = pool.create(spark);
		pool.free(first);
		// Unity destroys objects at the end of a frame, so one frame must run first; after that
		// the destroyed object converts to false.
		Engine.frame(1 / 30f);
		Assert.False(first);
		Assert.Equal(new[] { "created Spark(Clone) active", "freed Spark(Clone) inactive" }, listener.events);
		GameObject second = pool.create(spark);
		Assert.True(second);
		Assert.NotSame(first, second);
	}

	[Fact]
	public void cachedObjectsWaitInactiveUntilCreated()
	{
		// Cached objects are made inactive, so FindObjectsOfType, which returns only active
		// objects, finds none, and no listener event fires.
		pool.cache("Shot");
		InfoComponent[] live = (InfoComponent[])Object.FindObjectsOfType(typeof(InfoComponent));
		Assert.Empty(live);
		Assert.Empty(listener.events);
		GameObject cached = pool.create("Shot");
		Assert.True(cached.activeInHierarchy);
		Assert.Single(listener.events);

		// An object from another pool, or one that no pool knows, is not mixed in.
		Assert.NotSame(cached, pool.create("Spark"));
		Assert.Null(pool.create(new GameObject("Plain")));
	}
}
