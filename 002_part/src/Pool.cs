/*
 * Recycles objects made by a PoolObjectFactory. newObject takes the most recently freed object, or
 * asks the factory for a new one when none is cached. free caches a returned object unless the
 * cache is full, in which case the factory destroys it. freeAll destroys only the cached objects,
 * not those still handed out.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class Pool
{
    private NonOrderedArray freeObjects;

    private PoolObjectFactory factory;

    /// <summary>
    /// Cache limit: a negative value means unlimited, and the default 0 makes free destroy every
    /// object until this is set.
    /// </summary>
    private int maxCachedObjects;

    public Pool(PoolObjectFactory factory, int initialCapacity)
        : this(factory, initialCapacity, NonOrderedArray.INCREMENT)
    {
    }

    public Pool(PoolObjectFactory _factory, int initialCapacity, int increment)
    {
        factory = _factory;
        freeObjects = new NonOrderedArray(initialCapacity, increment);
    }

    public virtual object newObject()
    {
        return (freeObjects.getSize() != 0) ? freeObjects.removeLast() : factory.createObject();
    }

    public virtual Pool free(object @object)
    {
        // With a limit of 3 and 3 objects already cached, the object is destroyed instead of
        // cached.
        if (maxCachedObjects >= 0 && freeObjects.getSize() >= maxCachedObjects)
        {
            factory.destroy(@object);
        }
        else
        {
            freeObjects.add(@object);
        }
        return this;
    }

    public virtual void freeAll()
    {
        for (int i = 0; i < freeObjects.getSize(); i++)
        {
            factory.destroy(freeObjects.getElement(i));
        }
        freeObjects.clear();
    }

    public virtual object cacheNewObject()
    {
        // Adds to the cache even when it is at or above maxCachedObjects.
        object @object = factory.createObject();
        freeObjects.add(@object);
        return @object;
    }

    public virtual int getMaxCachedObjects()
    {
        return maxCachedObjects;
    }

    public virtual void setMaxCachedObjects(int maxCachedObjects)
    {
        this.maxCachedObjects = maxCachedObjects;
    }
}
