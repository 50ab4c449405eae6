/*
 * Keeps one Pool per configured prefab and creates and frees pooled GameObjects for the scene.
 * init builds the pools lazily, keyed both by array position and by prefab name, and writes each
 * position into the prefab's InfoComponent. create and free read that index back from an object's
 * InfoComponent to find its pool. Registered listeners are told after each create and during each
 * free.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PoolComponent : MonoBehaviour
{
    public PoolConfig[] poolConfigs;

    /// <summary>
    /// Indexed the same as poolConfigs; an entry stays null when its prefab has no InfoComponent.
    /// </summary>
    private Pool[] pools;

    private NonOrderedArray listeners;

    private Hashtable poolConfigsByName;

    private Controller controller;

    public PoolComponent()
    {
        listeners = new NonOrderedArray();
        poolConfigsByName = new Hashtable();
    }

    public static PoolComponent getPoolComponent()
    {
        GameObject goWithTag = GameObject.FindGameObjectWithTag(FrameworkConstants.POOL_TAG);
        // Returns null when no object carries the pool tag; otherwise the PoolComponent on the
        // tagged object, if any.
        return (goWithTag == null) ? null : (PoolComponent)goWithTag.GetComponent(typeof(PoolComponent));
    }

    public virtual void ResetPrivateFields()
    {
        // A null pools field makes the next init rebuild everything.
        pools = null;
        listeners = new NonOrderedArray();
        poolConfigsByName = new Hashtable();
    }

    public virtual void Start()
    {
        init();
    }

    public virtual void init()
    {
        // Runs only once until ResetPrivateFields clears pools.
        if (pools == null)
        {
            poolConfigsByName.Clear();
            pools = new Pool[poolConfigs.Length];
            for (int i = 0; i < poolConfigs.Length; i++)
            {
                // Hashtable.Add throws on a duplicate key, so each prefab name may appear only
                // once in poolConfigs.
                poolConfigsByName.Add(poolConfigs[i].prefab.name, poolConfigs[i]);
                InfoComponent info = getInfo(poolConfigs[i].prefab);
                if (info != null)
                {
                    info.setIndex(i);
                    // Each pool's free list starts with room for 100 objects and grows by 50; the
                    // factory is given the config and its index.
                    pools[i] = new Pool(new PrefabPoolObjectFactory(poolConfigs[i], i), 100, 50);
                    pools[i].setMaxCachedObjects(poolConfigs[i].maxCachedObjects);
                }
            }
        }
    }

    public virtual PoolConfig getPoolConfig(string name)
    {
        return poolConfigsByName[name] as PoolConfig;
    }

    public virtual void cache(string prefabName)
    {
        // The name must be registered; getPoolConfig returns null otherwise and this line throws.
        cache(getPoolConfig(prefabName).prefab);
    }

    public virtual void cache(GameObject prefab)
    {
        InfoComponent info = getInfo(prefab);
        if (!(info == null))
        {
            Pool pool = pools[info.getIndex()];
            // The new object is stored in the pool's cache and deactivated, ready for a later
            // create.
            GameObject cachedObject = pool.cacheNewObject() as GameObject;
            InfoComponent cachedObjectInfo = getInfo(cachedObject);
            cachedObjectInfo.setPoolComponent(this);
            cachedObject.SetActive(false);
        }
    }

    public virtual GameObject create(string prefabName)
    {
        return create(getPoolConfig(prefabName).prefab);
    }

    public virtual GameObject create(GameObject prefab)
    {
        // Pooling needs an InfoComponent on the prefab; without one, null is returned and nothing
        // is created.
        InfoComponent prefabInfo = getInfo(prefab);
        if (prefabInfo == null)
        {
            return null;
        }
        Pool pool = pools[prefabInfo.getIndex()];
        GameObject go = pool.newObject() as GameObject;
        // Recycled objects keep their old transform, so position and rotation are reset before
        // reuse.
        go.transform.position = Vector3.zero;
        go.transform.rotation = Quaternion.identity;
        InfoComponent goInfo = getInfo(go);
        goInfo.setPoolComponent(this);
        // The object is reinitialized from the prefab's InfoComponent before it is activated, so
        // listeners see the reset state.
        goInfo.reset(prefabInfo);
        go.SetActive(true);
        int listenerCount = listeners.getSize();
        if (listenerCount > 0)
        {
            for (int i = 0; i < listenerCount; i++)
            {
                (listeners.getElement(i) as PoolComponentListener).created(goInfo);
            }
        }
        return go;
    }

    public virtual void free(GameObject go)
    {
        InfoComponent infoComponent = getInfo(go);
        if (!(infoComponent == null))
        {
            // Listeners are told after the object has been cleaned and deactivated but before
            // pool.free, which may destroy the object if the cache is full.
            infoComponent.clean();
            Pool pool = pools[infoComponent.getIndex()];
            go.SetActive(false);
            int listenerCount = listeners.getSize();
            if (listenerCount > 0)
            {
                PoolComponentListener listener = null;
                for (int i = 0; i < listenerCount; i++)
                {
                    listener = (listeners.getElement(i) as PoolComponentListener);
                    if (listener != null)
                    {
                        listener.freed(infoComponent);
                    }
                }
            }
            pool.free(go);
        }
    }

    public virtual void freeAll()
    {
        // Destroys only the cached objects of each pool; objects currently in use are untouched.
        if (pools != null)
        {
            for (int i = 0; i < pools.Length; i++)
            {
                if (pools[i] != null)
                {
                    pools[i].freeAll();
                }
            }
        }
    }

    public virtual void addListener(PoolComponentListener listener)
    {
        listeners.add(listener);
    }

    public virtual void removeListener(PoolComponentListener listener)
    {
        // Removes the first matching listener by swapping, so listener call order may change.
        listeners.remove(listener);
    }

    public virtual void clearListeners()
    {
        listeners.clear();
    }

    public virtual void setController(Controller controller)
    {
        this.controller = controller;
    }

    public virtual Controller getController()
    {
        return controller;
    }

    public static InfoComponent getInfo(GameObject prefab)
    {
        if (prefab == null)
        {
            Debug.Log(">>>>>>>>>>> NULL PREFAB !!!");
            return null;
        }
        // Logs and returns null for a null object or one with no InfoComponent; create, cache and
        // free skip such objects.
        InfoComponent info = (InfoComponent)prefab.GetComponent(typeof(InfoComponent));
        if (info == null)
        {
            Debug.Log("Prefab " + prefab.name + " has no Info Componenet! This prefab can not be pooled!");
            return null;
        }
        return info;
    }

    public virtual void Main()
    {
    }
}
