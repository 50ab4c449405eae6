/*
 * Stores bools in a growable array where size counts the live slots and elementData.Length is the
 * capacity. Every insert first calls ensureCapacity, which grows the buffer by increment, or
 * straight to the needed size, and copies only the first size slots. Front and middle inserts and
 * remove(int) give up order for constant cost: the displaced element, or the last element, is
 * moved instead of shifting the rest. removeKeepOrder shifts the tail instead and so keeps order.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class BooleanNonOrderedArray
{
    [NonSerialized]
    public const int INITIAL_CAPACITY = 10;

    [NonSerialized]
    public const int INCREMENT = 5;

    protected bool[] elementData;

    /// <summary>
    /// Amount added to the capacity on each growth; zero or a negative value still works, because
    /// ensureCapacity then grows straight to the requested minimum.
    /// </summary>
    protected int increment;

    protected int size;

    public BooleanNonOrderedArray()
        : this(INITIAL_CAPACITY, INCREMENT)
    {
    }

    public BooleanNonOrderedArray(int initialCapacity)
        : this(initialCapacity, INCREMENT)
    {
    }

    public BooleanNonOrderedArray(int initialCapacity, int _increment)
    {
        increment = _increment;
        elementData = new bool[initialCapacity];
    }

    public BooleanNonOrderedArray(BooleanNonOrderedArray c)
    {
        size = c.size;
        // The copy's capacity is the larger of the source's size and INITIAL_CAPACITY: 3 elements
        // give a 10-slot buffer, 25 give a 25-slot one.
        elementData = ((size >= INITIAL_CAPACITY) ? new bool[size] : new bool[INITIAL_CAPACITY]);
        for (int i = 0; i < size; i++)
        {
            elementData[i] = c.elementData[i];
        }
    }

    public virtual void trimToSize()
    {
        int currentSize = elementData.Length;
        // Shrinks the capacity to exactly size; with size 0 this leaves a zero-length buffer,
        // which the next insert regrows through ensureCapacity.
        if (size < currentSize)
        {
            bool[] oldElementData = elementData;
            elementData = new bool[size];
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
            bool[] oldElementData = elementData;
            // With capacity 10 and increment 5, a request for 11 gives 15 slots and a request for
            // 30 gives 30. Slots from size upward in the new buffer start as false.
            int newSize = currentSize + increment;
            if (newSize < minCapacity)
            {
                newSize = minCapacity;
            }
            elementData = new bool[newSize];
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

    public virtual bool[] getElementData()
    {
        // This is the live backing array, not a copy: its length is the capacity, only the first
        // getSize() entries are meaningful, and any later growth or trim replaces it.
        return elementData;
    }

    public virtual bool getElement(int index)
    {
        // No check against size: an index between size and capacity returns a leftover or default
        // value instead of throwing.
        return elementData[index];
    }

    public virtual bool getLast()
    {
        // An empty array yields false, which the caller cannot tell apart from a stored false.
        return (size > 0) ? elementData[size - 1] : false;
    }

    public virtual bool getFirst()
    {
        return (size > 0) ? elementData[0] : false;
    }

    public virtual bool setElement(int index, bool element)
    {
        bool oldElement = elementData[index];
        elementData[index] = element;
        return oldElement;
    }

    public virtual void add(bool e)
    {
        ensureCapacity(size + 1);
        elementData[size++] = e;
    }

    public virtual void add(int index, bool element)
    {
        // For index < size the new value takes the slot and the old occupant moves to the end, so
        // [a,b,c] with add(1,x) becomes [a,x,c,b]. Otherwise the gap from size up to index is
        // cleared and size becomes index + 1.
        if (index < size)
        {
            ensureCapacity(size + 1);
            bool displaced = elementData[index];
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

    public virtual void addFirst(bool e)
    {
        ensureCapacity(size + 1);
        if (size == 0)
        {
            elementData[0] = e;
            size = 1;
            return;
        }
        // Same swap as add(0, e): the old first element is moved to the end.
        bool displaced = elementData[0];
        elementData[0] = e;
        elementData[size++] = displaced;
    }

    public virtual bool remove(int index)
    {
        bool result = elementData[index];
        // The last element fills the gap, so [a,b,c,d] with remove(1) becomes [a,d,c]. size must
        // be above zero.
        elementData[index] = elementData[size -= 1];
        elementData[size] = false;
        return result;
    }

    public virtual bool removeKeepOrder(int index)
    {
        bool result = elementData[index];
        // Tail elements shift left by one, which keeps order at a cost of size - index - 1 moves.
        int numMoved = size - index - 1;
        if (numMoved > 0)
        {
            for (int i = 0; i < numMoved; i++)
            {
                elementData[index + i] = elementData[index + i + 1];
            }
        }
        elementData[size -= 1] = false;
        return result;
    }

    public virtual bool removeLast()
    {
        // size must be above zero; the freed slot is reset to false.
        bool result = elementData[size -= 1];
        elementData[size] = false;
        return result;
    }

    public virtual void reset()
    {
        // Unlike clear, writes false over every live slot as well; clear only drops size and
        // leaves the old values readable through getElementData.
        for (int i = 0; i < size; i++)
        {
            elementData[i] = false;
        }
        size = 0;
    }

    public virtual void clear()
    {
        size = 0;
    }
}
