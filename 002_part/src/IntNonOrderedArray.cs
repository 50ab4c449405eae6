/*
 * Stores ints in a growable array where size counts the live slots and elementData.Length is the
 * capacity. Every insert calls ensureCapacity, which grows by increment or straight to the needed
 * size and copies only the live slots. Front and middle inserts and remove(int) move one element
 * instead of shifting, so order is not kept. removeKeepOrder shifts the tail instead. Lookups are
 * linear scans, and value-based removal is named removeInt because remove(int) already takes an
 * index.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class IntNonOrderedArray
{
    [NonSerialized]
    public const int INITIAL_CAPACITY = 10;

    [NonSerialized]
    public const int INCREMENT = 5;

    protected int[] elementData;

    /// <summary>
    /// Growth step used by ensureCapacity; zero or a negative value makes growth go straight to the
    /// requested minimum.
    /// </summary>
    protected int increment;

    protected int size;

    public IntNonOrderedArray()
        : this(INITIAL_CAPACITY, INCREMENT)
    {
    }

    public IntNonOrderedArray(int initialCapacity)
        : this(initialCapacity, INCREMENT)
    {
    }

    public IntNonOrderedArray(int initialCapacity, int _increment)
    {
        increment = _increment;
        elementData = new int[initialCapacity];
    }

    public IntNonOrderedArray(IntNonOrderedArray c)
    {
        size = c.size;
        // Capacity of the copy is the larger of the source's size and INITIAL_CAPACITY, e.g. 4
        // elements give 10 slots.
        elementData = ((size >= INITIAL_CAPACITY) ? new int[size] : new int[INITIAL_CAPACITY]);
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
            int[] oldElementData = elementData;
            elementData = new int[size];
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
            int[] oldElementData = elementData;
            // With capacity 10 and increment 5, a request for 11 gives 15 slots and a request for
            // 40 gives 40. Slots past size start at zero.
            int newSize = currentSize + increment;
            if (newSize < minCapacity)
            {
                newSize = minCapacity;
            }
            elementData = new int[newSize];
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

    public virtual int[] getElementData()
    {
        // The backing array itself, with capacity as its length; only the first getSize() entries
        // are live, and growth or trimming swaps it for a new array.
        return elementData;
    }

    public virtual bool contains(int o)
    {
        return indexOf(o) >= 0;
    }

    public virtual int getElement(int index)
    {
        // Not checked against size; indices from size up to the capacity return leftover or zero
        // values.
        return elementData[index];
    }

    public virtual int getLast()
    {
        // Returns 0 for an empty array, the same as a stored 0.
        return (size > 0) ? elementData[size - 1] : 0;
    }

    public virtual int getFirst()
    {
        return (size > 0) ? elementData[0] : 0;
    }

    public virtual int setElement(int index, int element)
    {
        int oldElement = elementData[index];
        elementData[index] = element;
        return oldElement;
    }

    public virtual void add(int e)
    {
        ensureCapacity(size + 1);
        elementData[size++] = e;
    }

    public virtual int indexOf(int o)
    {
        int result;
        for (int i = 0; i < size; i++)
        {
            // Forward scan returning the lowest matching index, or -1.
            if (o == elementData[i])
            {
                result = i;
                return result;
            }
        }
        result = -1;
        return result;
    }

    public virtual void add(int index, int element)
    {
        // When index < size, the element that was there moves to the end: [a,b,c] with add(1,x)
        // becomes [a,x,c,b]. Otherwise the gap from size to index is zeroed and size becomes index
        // + 1.
        if (index < size)
        {
            ensureCapacity(size + 1);
            int displaced = elementData[index];
            elementData[index] = element;
            elementData[size++] = displaced;
        }
        else
        {
            ensureCapacity(index + 1);
            System.Array.Clear(elementData, size, index - size);
            elementData[index] = element;
            size = index + 1;
        }
    }

    public virtual void addFirst(int e)
    {
        ensureCapacity(size + 1);
        if (size == 0)
        {
            elementData[0] = e;
            size = 1;
            return;
        }
        int displaced = elementData[0];
        elementData[0] = e;
        elementData[size++] = displaced;
    }

    public virtual int remove(int index)
    {
        int result = elementData[index];
        // The last element fills the hole in constant time: [a,b,c,d] with remove(1) gives
        // [a,d,c]. size must be above zero.
        elementData[index] = elementData[size -= 1];
        elementData[size] = 0;
        return result;
    }

    public virtual int removeKeepOrder(int index)
    {
        int result = elementData[index];
        // Moves size - index - 1 elements left so order is kept.
        int numMoved = size - index - 1;
        if (numMoved > 0)
        {
            for (int i = 0; i < numMoved; i++)
            {
                elementData[index + i] = elementData[index + i + 1];
            }
        }
        elementData[size -= 1] = 0;
        return result;
    }

    public virtual bool removeInt(int o)
    {
        bool result;
        // Removes the first occurrence only, by swapping in the last element.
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

    public virtual int removeLast()
    {
        // size must be above zero.
        int result = elementData[size -= 1];
        elementData[size] = 0;
        return result;
    }

    public virtual int lastIndexOf(int o)
    {
        int result;
        for (int i = size - 1; i >= 0; i--)
        {
            // For int, Equals gives the same result as ==; the scan runs from the end, so the
            // highest matching index is returned.
            if (o.Equals(elementData[i]))
            {
                result = i;
                return result;
            }
        }
        result = -1;
        return result;
    }

    public virtual void reset()
    {
        // Unlike clear, also zeroes the live slots; clear only sets size to 0 and leaves the
        // values in the buffer.
        for (int i = 0; i < size; i++)
        {
            elementData[i] = 0;
        }
        size = 0;
    }

    public virtual void clear()
    {
        size = 0;
    }
}
