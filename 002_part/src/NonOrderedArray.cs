/*
 * Stores object references in a growable array where size counts the live slots and
 * elementData.Length is the capacity. Inserts go through ensureCapacity, which grows by increment
 * or straight to the needed size and copies only the live slots. Front and middle inserts and
 * remove(int) move one element instead of shifting, so order is lost; removeKeepOrder shifts and
 * keeps it. Removal methods null the freed slot, and clear nulls every live slot, so the buffer
 * drops those references; quickClear only resets size. Pool uses it as a free list and
 * PoolComponent as a listener list.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class NonOrderedArray
{
    [NonSerialized]
    public const int INITIAL_CAPACITY = 10;

    [NonSerialized]
    public const int INCREMENT = 5;

    protected object[] elementData;

    /// <summary>
    /// Growth step for ensureCapacity; zero or less makes growth jump straight to the requested
    /// minimum.
    /// </summary>
    protected int increment;

    protected int size;

    public NonOrderedArray()
        : this(INITIAL_CAPACITY, INCREMENT)
    {
    }

    public NonOrderedArray(int initialCapacity)
        : this(initialCapacity, INCREMENT)
    {
    }

    public NonOrderedArray(int initialCapacity, int _increment)
    {
        increment = _increment;
        elementData = new object[initialCapacity];
    }

    public NonOrderedArray(NonOrderedArray c)
    {
        size = c.size;
        // The copy shares the element objects with the source; only the array of references is
        // new, with capacity max(size, INITIAL_CAPACITY).
        elementData = (size >= INITIAL_CAPACITY) ? new object[size] : new object[INITIAL_CAPACITY];
        for (int i = 0; i < size; i++)
        {
            elementData[i] = c.elementData[i];
        }
    }

    public virtual void trimToSize()
    {
        int currentSize = elementData.Length;
        // Shrinks the capacity to exactly size; a zero-length result is regrown by the next
        // insert.
        if (size < currentSize)
        {
            object[] oldElementData = elementData;
            elementData = new object[size];
            for (int i = 0; i < size; i++)
            {
                elementData[i] = oldElementData[i];
            }
        }
    }

    public virtual void ensureCapacity(int minCapacity)
    {
        int currentSize = elementData.Length;
        if (minCapacity > currentSize)
        {
            object[] oldElementData = elementData;
            // With capacity 10 and increment 5, a request for 11 gives 15 slots and a request for
            // 30 gives 30; slots past size start as null.
            int newSize = currentSize + increment;
            if (newSize < minCapacity)
            {
                newSize = minCapacity;
            }
            elementData = new object[newSize];
            for (int i = 0; i < size; i++)
            {
                elementData[i] = oldElementData[i];
            }
        }
    }

    public virtual int getSize()
    {
        return size;
    }

    public virtual bool isEmpty()
    {
        return size == 0;
    }

    public virtual int getIncrement()
    {
        return increment;
    }

    public virtual void setIncrement(int increment)
    {
        this.increment = increment;
    }

    public virtual object[] getElementData()
    {
        // Returns the live buffer, whose length is the capacity; only the first getSize() entries
        // are meaningful, and growth or trim replaces the array.
        return elementData;
    }

    public virtual bool contains(object o)
    {
        return indexOf(o) >= 0;
    }

    public virtual object getElement(int index)
    {
        // No check against size: indices between size and capacity return null or a reference left
        // there by quickClear.
        return elementData[index];
    }

    public virtual object getLast()
    {
        // Returns null for an empty array, which is the same as a stored null.
        return (size > 0) ? elementData[size - 1] : null;
    }

    public virtual object getFirst()
    {
        return (size > 0) ? elementData[0] : null;
    }

    public virtual object setElement(int index, object element)
    {
        object oldElement = elementData[index];
        elementData[index] = element;
        return oldElement;
    }

    public virtual void add(object e)
    {
        ensureCapacity(size + 1);
        elementData[size++] = e;
    }

    public virtual int indexOf(object o)
    {
        int result;
        // A null target gets its own loop because o.Equals cannot be called on null; every other
        // target is compared with o.Equals against each slot.
        if (RuntimeServices.EqualityOperator(o, null))
        {
            for (int i = 0; i < size; i++)
            {
                if (RuntimeServices.EqualityOperator(elementData[i], null))
                {
                    result = i;
                    return result;
                }
            }
        }
        else
        {
            for (int j = 0; j < size; j++)
            {
                if (o.Equals(elementData[j]))
                {
                    result = j;
                    return result;
                }
            }
        }
        result = -1;
        return result;
    }

    public virtual void add(int index, object element)
    {
        // For index < size the old occupant moves to the end: [a,b,c] with add(1,x) becomes
        // [a,x,c,b]. Otherwise size becomes index + 1, and the slots between the old size and
        // index keep whatever the buffer held there.
        if (index < size)
        {
            ensureCapacity(size + 1);
            object displaced = elementData[index];
            elementData[index] = element;
            elementData[size++] = displaced;
        }
        else
        {
            ensureCapacity(index + 1);
            elementData[index] = element;
            size = index + 1;
        }
    }

    public virtual void addFirst(object e)
    {
        ensureCapacity(size + 1);
        if (size == 0)
        {
            elementData[0] = e;
            size = 1;
            return;
        }
        // Same swap as add(0, e): the old first element moves to the end.
        object displaced = elementData[0];
        elementData[0] = e;
        elementData[size++] = displaced;
    }

    public virtual object remove(int index)
    {
        object result = elementData[index];
        // The last element fills the gap ([a,b,c,d] with remove(1) gives [a,d,c]), and its old
        // slot is nulled. size must be above zero.
        elementData[index] = elementData[size -= 1];
        elementData[size] = null;
        return result;
    }

    public virtual object removeKeepOrder(int index)
    {
        object result = elementData[index];
        // Shifts the tail left by one to keep order, then nulls the last slot.
        int numMoved = size - index - 1;
        if (numMoved > 0)
        {
            for (int i = 0; i < numMoved; i++)
            {
                elementData[index + i] = elementData[index + i + 1];
            }
        }
        elementData[size -= 1] = null;
        return result;
    }

    public virtual bool remove(object o)
    {
        bool result;
        // Calls the virtual remove(int), so a subclass override of that method also runs here.
        int index = indexOf(o);
        if (index >= 0)
        {
            remove(index);
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    public virtual object removeLast()
    {
        // size must be above zero.
        object result = elementData[size -= 1];
        elementData[size] = null;
        return result;
    }

    public virtual int lastIndexOf(object o)
    {
        int result;
        // Same null handling as indexOf, but the scan runs from the end, so the highest matching
        // index is returned.
        if (RuntimeServices.EqualityOperator(o, null))
        {
            for (int i = size - 1; i >= 0; i--)
            {
                if (RuntimeServices.EqualityOperator(elementData[i], null))
                {
                    result = i;
                    return result;
                }
            }
        }
        else
        {
            for (int j = size - 1; j >= 0; j--)
            {
                if (o.Equals(elementData[j]))
                {
                    result = j;
                    return result;
                }
            }
        }
        result = -1;
        return result;
    }

    public virtual void clear()
    {
        // Nulls each live slot so the buffer no longer references those objects.
        for (int i = 0; i < size; i++)
        {
            elementData[i] = null;
        }
        size = 0;
    }

    public virtual void quickClear()
    {
        // Only resets size; the old references stay in the buffer and stay reachable through
        // getElementData.
        size = 0;
    }
}
