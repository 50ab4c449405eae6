/*
 * Extends NonOrderedArray so that elements come from a Pool and removed elements go back to it.
 * The add overloads without a value take an object from pool.newObject, insert it, and return it.
 * The removal overrides and clear hand every non-null removed object to pool.free, while
 * quickClear is inherited and returns nothing to the pool.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class NonOrderedPooledArray : NonOrderedArray
{
    protected Pool pool;

    public NonOrderedPooledArray(PoolObjectFactory factory)
        : this(factory, INITIAL_CAPACITY, INCREMENT)
    {
    }

    public NonOrderedPooledArray(Pool pool)
    {
        this.pool = pool;
    }

    public NonOrderedPooledArray(PoolObjectFactory factory, int initialCapacity)
        : this(factory, initialCapacity, INCREMENT)
    {
    }

    public NonOrderedPooledArray(PoolObjectFactory factory, int initialCapacity, int increment)
        : base(initialCapacity, increment)
    {
        // The pool's free list is given the same initial capacity and increment as this array.
        pool = new Pool(factory, initialCapacity, increment);
    }

    public NonOrderedPooledArray(PoolObjectFactory factory, int initialCapacity, int increment, int maxCachedObjects)
        : base(initialCapacity, increment)
    {
        pool = new Pool(factory, initialCapacity, increment);
        pool.setMaxCachedObjects(maxCachedObjects);
    }

    public NonOrderedPooledArray(Pool pool, int initialCapacity, int increment)
        : base(initialCapacity, increment)
    {
        this.pool = pool;
    }

    public virtual object addFirst()
    {
        object @object = pool.newObject();
        addFirst(@object);
        return @object;
    }

    public virtual object add()
    {
        object @object = pool.newObject();
        add(@object);
        return @object;
    }

    public virtual object add(int index)
    {
        object @object = pool.newObject();
        add(index, @object);
        return @object;
    }

    public override object remove(int index)
    {
        // The returned object has already gone back to the pool and may be handed out again by the
        // next newObject.
        object @object = base.remove(index);
        if (!RuntimeServices.EqualityOperator(@object, null))
        {
            pool.free(@object);
        }
        return @object;
    }

    public override object removeKeepOrder(int index)
    {
        object @object = base.removeKeepOrder(index);
        if (!RuntimeServices.EqualityOperator(@object, null))
        {
            pool.free(@object);
        }
        return @object;
    }

    public override bool remove(object o)
    {
        bool result;
        // base.remove(o) ends in the virtual remove(int), which dispatches to the override above,
        // so the match is freed to the pool there.
        if (base.remove(o))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    public override object removeLast()
    {
        object @object = base.removeLast();
        if (!RuntimeServices.EqualityOperator(@object, null))
        {
            pool.free(@object);
        }
        return @object;
    }

    public override void clear()
    {
        object obj = null;
        // Each non-null element is returned to the pool and its slot nulled before size is reset.
        for (int i = 0; i < size; i++)
        {
            obj = elementData[i];
            if (!RuntimeServices.EqualityOperator(obj, null))
            {
                pool.free(obj);
            }
            elementData[i] = null;
        }
        size = 0;
    }

    public virtual Pool getPool()
    {
        return pool;
    }
}
