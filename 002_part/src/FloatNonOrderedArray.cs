/*
 * Stores floats in a growable array where size counts the live slots and elementData.Length is the
 * capacity. Every insert goes through ensureCapacity, which grows by increment or straight to the
 * needed size and copies only the live slots. Front and middle inserts and remove(int) move a
 * single element instead of shifting, so order is lost. removeKeepOrder and the sort methods keep
 * or restore order. Searching is linear: indexOf scans forward with ==, lastIndexOf scans backward
 * with float.Equals, and contains and remove(float) build on indexOf.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class FloatNonOrderedArray
{
    [NonSerialized]
    public const int INITIAL_CAPACITY = 10;

    [NonSerialized]
    public const int INCREMENT = 5;

    protected float[] elementData;

    /// <summary>
    /// Growth step for ensureCapacity; zero or a negative value makes growth jump straight to the
    /// requested minimum.
    /// </summary>
    protected int increment;

    protected int size;

    public FloatNonOrderedArray()
        : this(INITIAL_CAPACITY, INCREMENT)
    {
    }

    public FloatNonOrderedArray(int initialCapacity)
        : this(initialCapacity, INCREMENT)
    {
    }

    public FloatNonOrderedArray(int initialCapacity, int _increment)
    {
        increment = _increment;
        elementData = new float[initialCapacity];
    }

    public FloatNonOrderedArray(FloatNonOrderedArray c)
    {
        size = c.size;
        // The copy's capacity is the larger of the source's size and INITIAL_CAPACITY.
        elementData = ((size >= INITIAL_CAPACITY) ? new float[size] : new float[INITIAL_CAPACITY]);
        for (int i = 0; i < size; i++)
        {
            elementData[i] = c.elementData[i];
        }
    }

    public virtual void trimToSize()
    {
        int currentSize = elementData.Length;
        // Shrinks the capacity to exactly size; a zero-length buffer is regrown by the next
        // insert.
        if (size < currentSize)
        {
            float[] oldElementData = elementData;
            elementData = new float[size];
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
            float[] oldElementData = elementData;
            // With capacity 10 and increment 5, a request for 11 gives 15 slots and a request for
            // 30 gives 30.
            int newSize = currentSize + increment;
            if (newSize < minCapacity)
            {
                newSize = minCapacity;
            }
            elementData = new float[newSize];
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

    public virtual float[] getElementData()
    {
        // Returns the backing array itself: its length is the capacity, only the first getSize()
        // values count, and growth or trimming replaces it.
        return elementData;
    }

    public virtual bool contains(float o)
    {
        return indexOf(o) >= 0;
    }

    public virtual float getElement(int index)
    {
        // No check against size, so indices between size and capacity return stale or zero values.
        return elementData[index];
    }

    public virtual float getLast()
    {
        // An empty array returns 0, which the caller cannot tell apart from a stored 0.
        return (size > 0) ? elementData[size - 1] : 0f;
    }

    public virtual float getFirst()
    {
        return (size > 0) ? elementData[0] : 0f;
    }

    public virtual float setElement(int index, float element)
    {
        float oldElement = elementData[index];
        elementData[index] = element;
        return oldElement;
    }

    public virtual void add(float e)
    {
        ensureCapacity(size + 1);
        elementData[size++] = e;
    }

    public virtual int indexOf(float o)
    {
        int result;
        // Uses ==, so NaN is never found, and contains(NaN) and remove(NaN) fail even when NaN is
        // stored.
        for (int i = 0; i < size; i++)
        {
            if (o == elementData[i])
            {
                result = i;
                return result;
            }
        }
        result = -1;
        return result;
    }

    public virtual void add(int index, float element)
    {
        // When index < size the old occupant moves to the end ([a,b,c] with add(1,x) becomes
        // [a,x,c,b]). Otherwise the slots between size and index are zeroed and size becomes index
        // + 1.
        if (index < size)
        {
            ensureCapacity(size + 1);
            float displaced = elementData[index];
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

    public virtual void addFirst(float e)
    {
        ensureCapacity(size + 1);
        if (size == 0)
        {
            elementData[0] = e;
            size = 1;
            return;
        }
        float displaced = elementData[0];
        elementData[0] = e;
        elementData[size++] = displaced;
    }

    public virtual float remove(int index)
    {
        float result = elementData[index];
        // The last element moves into the gap: [a,b,c,d] with remove(1) gives [a,d,c]. size must
        // be above zero.
        elementData[index] = elementData[size -= 1];
        elementData[size] = 0f;
        return result;
    }

    public virtual float removeKeepOrder(int index)
    {
        float result = elementData[index];
        // Shifts the tail left by one so order is kept.
        int numMoved = size - index - 1;
        if (numMoved > 0)
        {
            for (int i = 0; i < numMoved; i++)
            {
                elementData[index + i] = elementData[index + i + 1];
            }
        }
        elementData[size -= 1] = 0f;
        return result;
    }

    public virtual bool remove(float o)
    {
        bool result;
        // Removes only the first match, by the order-breaking remove(int).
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

    public virtual float removeLast()
    {
        // size must be above zero.
        float result = elementData[size -= 1];
        elementData[size] = 0f;
        return result;
    }

    public virtual int lastIndexOf(float o)
    {
        int result;
        for (int i = size - 1; i >= 0; i--)
        {
            // float.Equals treats NaN as equal to NaN, so unlike indexOf this search can find a
            // stored NaN.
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
        // Zeroes the live slots as well; clear only resets size and leaves the old values in the
        // buffer.
        for (int i = 0; i < size; i++)
        {
            elementData[i] = 0f;
        }
        size = 0;
    }

    public virtual void clear()
    {
        size = 0;
    }

    public virtual void setSize(int newsize)
    {
        // Reserves one spare slot beyond newsize. Growing size exposes whatever the buffer holds
        // there: zero after a reallocation or in never-written slots, otherwise leftovers.
        ensureCapacity(newsize + 1);
        size = newsize;
    }

    /// <summary>
    /// Sorts from startIndex up to, not including, endIndex.
    /// </summary>
    public virtual void sort(int startIndex, int endIndex)
    {
        System.Array.Sort(elementData, startIndex, endIndex - startIndex);
    }

    public virtual void sort()
    {
        // Sorts only the live range, so the unused capacity past size is left alone.
        System.Array.Sort(elementData, 0, size);
    }
}
