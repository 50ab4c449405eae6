using System;
using UnityEngine;

/// <summary>
/// Base of the game's components. An object made by a PoolComponent keeps the pool's index of its
/// prefab and goes back to that pool on destroy; reset prepares it from the prefab's component
/// before it is shown, clean undoes that before it is freed.
/// </summary>
[Serializable]
public class InfoComponent : MonoBehaviour
{
	public Transform myTransform;

	public PoolComponent poolComponent;

	public bool paused;

	/// <summary>
	/// While set, LateUpdate keeps the object at the z given to setFixZ.
	/// </summary>
	public bool fixZ;

	private float z;

	private int index;

	private int id;

	public virtual void Awake()
	{
		myTransform = transform;
	}

	/// <summary>
	/// original is the component of the prefab this object was made from.
	/// </summary>
	public virtual void reset(InfoComponent original)
	{
		paused = false;
	}

	public virtual void clean()
	{
	}

	/// <summary>
	/// A pooled object goes back to its pool; any other one is cleaned and destroyed.
	/// </summary>
	public virtual void destroy()
	{
		if (poolComponent)
			poolComponent.free(gameObject);
		else
			destroyImmediate();
	}

	/// <summary>
	/// Destroys the object instead of giving it back to the pool, so a sequence unit that still
	/// holds it sees it gone and does not free it a second time.
	/// </summary>
	public virtual void destroyImmediate()
	{
		clean();
		Destroy(gameObject);
	}

	/// <summary>
	/// A new object of the prefab, from this object's pool.
	/// </summary>
	public virtual GameObject instantiate(GameObject prefab)
	{
		return poolComponent.create(prefab);
	}

	public virtual void Update()
	{
	}

	public virtual void LateUpdate()
	{
		if (fixZ)
		{
			Vector3 position = myTransform.position;
			position.z = z;
			myTransform.position = position;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
	}

	public virtual void setIndex(int index)
	{
		this.index = index;
	}

	public virtual int getIndex()
	{
		return index;
	}

	public virtual void setId(int id)
	{
		this.id = id;
	}

	public virtual void setFixZ(bool fixZ, float z)
	{
		this.fixZ = fixZ;
		this.z = z;
	}

	public virtual void setPoolComponent(PoolComponent poolComponent)
	{
		this.poolComponent = poolComponent;
	}

	public virtual void setPaused(bool paused)
	{
		this.paused = paused;
	}
}
