using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


/// <summary>
/// It defines a context of sequence build and execution.
/// Context chain is organized via parent variable.
/// </summary>
/// <remarks>
/// SequenceContext needs because of more complex sequence schemas build.
/// This is where we pass current state of build or execution from unit to unit and provide access of this state for each unit.
/// Context object also does mapping between current level of context and levels of context in other sequence builders (including templates).
/// </remarks>	
[Serializable]
public class SequenceContext
{
    public SequenceContext parent;

    public object[] contextObjects;

    public SequenceContext () {
        contextObjects = new object[FrameworkConstants.SEQUENCE_CONTEXT_SIZE];
    }

    public virtual object getContextObject(int index) {
        return contextObjects[index];
    }

    public virtual void setContextObject(int index, object contextObject) {
        contextObjects[index] = contextObject;
    }

    /// <summary>
    /// Create new copy of current context for new sequence build (current build becomes execution via parent variable).
    /// </summary>
    public virtual SequenceContext createCloneChild() {
        // Copy is shallow: the child shares the same objects but may replace slots without
        // touching the parent.
        SequenceContext clone = new SequenceContext();
        clone.parent = this;
        
        int x;
        for (x=0; x < contextObjects.Length; x++) {
            clone.contextObjects[x] = contextObjects[x];
        }
        return clone;
    }
}
