/*
 * Plays timed sequences of animation units and nested groups. A Sequencer keeps units in list
 * order and runs its own clock. On each update it advances its running units, then starts every
 * unit whose start time has been reached, stopping after a blocking one. While a blocking unit is
 * unfinished the sequencer is BLOCKED and its clock stands still, so paused time does not count
 * toward later start times. Group units wrap a child Sequencer built from their info list, and
 * visitors walk the whole tree with start and end callbacks around each group.
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System.Xml.Serialization;
using Array = UnityScript.Lang.Array;

[Serializable]
public class AbstractSequenceUnitVisitor : ISequenceUnitVisitor
{
    /// <summary>
    /// Empty defaults let a visitor override only the callbacks it needs.
    /// </summary>
    public virtual void animationSequenceUnit(AnimationSequenceUnit sequenceUnit)
    {
    }

    public virtual void startGroupSequenceUnit(GroupSequenceUnit sequenceUnit)
    {
    }

    public virtual void endGroupSequenceUnit(GroupSequenceUnit sequenceUnit)
    {
    }
}

[Serializable]
public class Sequencer
{
    /// <summary>
    /// The sequence clock, compared with each unit's start time; it is frozen while BLOCKED and
    /// reset by init, clean and updateIndex.
    /// </summary>
    protected float time;

    protected SequencerState state;

    /// <summary>
    /// Position in sequenceUnits of the next unit that has not been started.
    /// </summary>
    protected int index;

    protected SequenceContext context;

    protected Array sequenceUnits;

    protected Array currentUnits;

    public Sequencer(SequenceContext context)
    {
        this.context = context;
        sequenceUnits = new Array();
        currentUnits = new Array();
        updateState(SequencerState.CREATED);
    }

    public virtual void visit(ISequenceUnitVisitor visitor)
    {
        var su = (SequenceUnit)null;
        for (var i = 0; i < sequenceUnits.length; i++)
        {
            su = sequenceUnits[i] as SequenceUnit;
            su.visit(visitor);
        }
    }

    /// <summary>
    /// Jumps to the unit at newIndex by setting the clock to its start time and cleaning and
    /// dropping all running units; the next update then starts it through checkSequenceUnits.
    /// </summary>
    public virtual void updateIndex(int newIndex)
    {
        var su = sequenceUnits[newIndex] as SequenceUnit;
        time = su.getStartTime();
        index = newIndex;
        updateState(SequencerState.RUNNING);
        for (var i = 0; i < currentUnits.length; i++)
        {
            su = currentUnits[i] as SequenceUnit;
            su.clean();
        }

        currentUnits.Clear();
    }

    public virtual SequencerState getState()
    {
        return state;
    }

    public virtual SequenceContext getContext()
    {
        return context;
    }

    /// <summary>
    /// Rewinds the clock and index and passes the context to every unit; update only advances a
    /// sequencer that is INITIALIZED, RUNNING or BLOCKED.
    /// </summary>
    public virtual void init()
    {
        time = 0;
        index = 0;
        updateState(SequencerState.INITIALIZED);
        var su = (SequenceUnit)null;
        for (var i = 0; i < sequenceUnits.length; i++)
        {
            su = sequenceUnits[i] as SequenceUnit;
            su.init(context);
        }
    }

    public virtual void update(float dt)
    {
        var stateAux = state;
        if (stateAux == SequencerState.INITIALIZED || stateAux == SequencerState.RUNNING)
        {
            if (stateAux == SequencerState.INITIALIZED)
            {
                updateState(SequencerState.RUNNING);
            }

            // While RUNNING, the clock advances even in a frame that ends blocked, and new units
            // are looked for only when no running unit blocks.
            time += dt;
            var partialFinished = updateCurrentSequenceUnits(dt);
            if (partialFinished)
            {
                checkSequenceUnits();
            }
        }
        else if (stateAux == SequencerState.BLOCKED)
        {
            var partialBlockedFinished = updateCurrentSequenceUnits(dt);
            if (partialBlockedFinished)
            {
                updateState(SequencerState.RUNNING);
                time += dt;
                checkSequenceUnits();
            }
        }

        // This check runs in every state, so a sequencer with no units becomes FINISHED on its
        // first update even if init was never called.
        if (checkFinished())
        {
            updateState(SequencerState.FINISHED);
        }
    }

    /// <summary>
    /// Stops running units and rewinds to INITIALIZED without calling init on the units again, so
    /// the next updates start them from the beginning.
    /// </summary>
    public virtual void clean()
    {
        var i = 0;
        var su = (SequenceUnit)null;
        for (; i < currentUnits.length; i++)
        {
            su = currentUnits[i] as SequenceUnit;
            su.clean();
        }

        currentUnits.Clear();
        time = 0;
        index = 0;
        updateState(SequencerState.INITIALIZED);
    }

    public virtual void addSequenceUnit(SequenceUnit su)
    {
        sequenceUnits.Add(su);
    }

    public virtual SequenceUnit getSequenceUnitByIndex(int index)
    {
        return sequenceUnits[index] as SequenceUnit;
    }

    public virtual SequenceUnit[] getCurrentUnits()
    {
        return (currentUnits.ToBuiltin(typeof(SequenceUnit)) as SequenceUnit[]);
    }

    protected virtual void updateState(SequencerState newState)
    {
        state = newState;
    }

    protected virtual bool updateCurrentSequenceUnits(float dt)
    {
        var blocking = false;
        var su = (SequenceUnit)null;
        // i advances only when the unit stays, because RemoveAt shifts the next unit into slot i.
        for (var i = 0; i < currentUnits.length;)
        {
            su = currentUnits[i] as SequenceUnit;
            var suFinished = su.update(dt);
            if (suFinished)
            {
                su.clean();
                currentUnits.RemoveAt(i);
            }
            else
            {
                // Only unfinished blocking units block, so a blocking unit that ends this frame
                // lets the sequencer move on.
                if (su.isBlocking())
                {
                    blocking = true;
                }

                i++;
            }
        }

        if (blocking)
        {
            updateState(SequencerState.BLOCKED);
            return false;
        }

        return true;
    }

    protected virtual void checkSequenceUnits()
    {
        var su = (SequenceUnit)null;
        // Expects sequenceUnits sorted by start time, the order compare gives: the scan stops at
        // the first unit that is not yet due, even when a later one is.
        while (index < sequenceUnits.length)
        {
            su = sequenceUnits[index] as SequenceUnit;
            if (!(su.getStartTime() > time))
            {
                su.start();
                currentUnits.Add(su);
                index++;
                // Units due at the same time behind a blocking unit wait until it ends.
                if (su.isBlocking())
                {
                    return;
                }
            }
            else
            {
                break;
            }
        }
    }

    protected virtual bool checkFinished()
    {
        // Finished means every unit has been started and every started unit has ended.
        var finished = index >= sequenceUnits.length;
        if (finished)
        {
            finished = currentUnits.length == 0;
        }

        return finished;
    }
}

[Serializable]
public class AnimationSequenceInfo : SequenceInfo
{
    public AnimationClip animationClip;

    public GameObject prefab;

    public float speed;

    public bool isOffsetX;

    public float offsetX;

    public bool isOffsetY;

    public float offsetY;

    public bool isMirrorX;

    public float mirrorX;

    public bool isMirrorY;

    public float mirrorY;

    public bool isMirrorRotZ;

    public float mirrorRotZ;

    public bool isScaleX;

    public float scaleX;

    public AnimationSequenceInfo()
    {
        // speed defaults to 1, so the clip plays at its normal rate unless it is set.
        type = ANIMATION_TYPE;
        speed = 1;
    }
}

[Serializable]
public class GroupSequenceInfo : SequenceInfo
{
    public Array sequenceInfos;

    public GroupSequenceInfo()
    {
        type = GROUP_TYPE;
        sequenceInfos = new Array();
    }
}

[Serializable]
public class SequenceInfo
{
    [NonSerialized]
    public const int ANIMATION_TYPE = 1;

    [NonSerialized]
    public const int GROUP_TYPE = 2;

    [NonSerialized]
    public const int REFERENCE_TYPE = 3;

    /// <summary>
    /// Must be above 0 for SequenceUnit.isValid; the constants above name the kinds.
    /// </summary>
    public int type;

    public float startTime;

    public bool blocking;

    /// <summary>
    /// Method names passed to the context's sequence invoker when the unit starts and when it is
    /// cleaned; a null or empty name skips the call.
    /// </summary>
    public string initInvokeMethod;

    public string finishInvokeMethod;
}

[Serializable]
public class TemplateSequenceInfo : GroupSequenceInfo
{
    public string id;
}

[Serializable]
public class AnimationSequenceUnit : SequenceUnit
{
    public GameObject prefabGO;

    public AnimationSequenceInfo animationSequenceInfo;

    public AnimationSequenceUnit(AnimationSequenceInfo info) : base(info)
    {
        animationSequenceInfo = info;
    }

    public override void visit(ISequenceUnitVisitor visitor)
    {
        visitor.animationSequenceUnit(this);
    }

    public override void start()
    {
        // The object comes from the pool and is linked back to this unit before the clip is added.
        prefabGO = createSequenceUnitPrefabGO(animationSequenceInfo.prefab);
        if (animationSequenceInfo.animationClip)
        {
            prefabGO.animation.AddClip(animationSequenceInfo.animationClip, animationSequenceInfo.animationClip.name);
            prefabGO.animation.Play(animationSequenceInfo.animationClip.name);
            // The clip is added under its own name, so the state whose clip matches is looked up
            // to apply the configured speed, and the loop stops at the first match.
            var e = UnityRuntimeServices.GetEnumerator(prefabGO.animation);
            while (e.MoveNext())
            {
                var animState = ((AnimationState)RuntimeServices.Coerce(e.Current, typeof(AnimationState)));
                if (animationSequenceInfo.animationClip == animState.clip)
                {
                    animState.speed = animationSequenceInfo.speed;
                    UnityRuntimeServices.Update(e, animState);
                    break;
                }
            }
        }

        base.start();
    }

    public override bool update(float dt)
    {
        if (base.update(dt))
        {
            return true;
        }

        // With a clip, the unit ends once the clip stops playing; without one, it runs until
        // endUnit is called.
        if (animationSequenceInfo.animationClip)
        {
            var isPlaying = prefabGO.animation.IsPlaying(animationSequenceInfo.animationClip.name);
            if (!isPlaying)
            {
                return true;
            }
        }

        return false;
    }

    public override void clean()
    {
        base.clean();
        // prefabGO is null before start and after the object goes back to the pool, so clean frees
        // it at most once.
        if (prefabGO)
        {
            if (animationSequenceInfo.animationClip)
            {
                prefabGO.animation.Stop(animationSequenceInfo.animationClip.name);
                prefabGO.animation.RemoveClip(animationSequenceInfo.animationClip.name);
            }

            // Removing the clip first returns the object to the pool without this unit's clip.
            getPoolComponent().free(prefabGO);
            prefabGO = null;
        }
    }
}

[Serializable]
public class GroupSequenceUnit : SequenceUnit
{
    protected Sequencer groupSequencer;

    protected GroupSequenceInfo groupSequenceInfo;

    protected float startTime;

    protected bool blocking;

    public GroupSequenceUnit(GroupSequenceInfo info) : base(info)
    {
        groupSequenceInfo = info;
        startTime = info.startTime;
        blocking = info.blocking;
    }

    /// <summary>
    /// Takes its contents from the template but its start time and blocking flag from the
    /// reference, so one template can be placed at several times; isBlocking and getStartTime below
    /// read these fields, not info.
    /// </summary>
    public GroupSequenceUnit(TemplateSequenceInfo info, ReferenceSequenceInfo reference) : base(info)
    {
        groupSequenceInfo = info;
        startTime = reference.startTime;
        blocking = reference.blocking;
    }

    public override void visit(ISequenceUnitVisitor visitor)
    {
        // Visitors see the group's children between the start and end callbacks; before init there
        // is no child sequencer, so only the two callbacks run.
        visitor.startGroupSequenceUnit(this);
        if (groupSequencer != null)
        {
            groupSequencer.visit(visitor);
        }

        visitor.endGroupSequenceUnit(this);
    }

    public override void init(SequenceContext context)
    {
        this.context = context;
        // The child sequencer is built from this group's info list with a context made by
        // createCloneChild.
        var sb = new SequenceBuilder(context.createCloneChild(), null, groupSequenceInfo.sequenceInfos);
        groupSequencer = sb.build();
    }

    public override bool isBlocking()
    {
        return blocking;
    }

    public override float getStartTime()
    {
        return startTime;
    }

    public override bool update(float dt)
    {
        // endUnit on the group cleans the child sequencer at once; otherwise the group ends when
        // its child sequencer reaches FINISHED.
        if (base.update(dt))
        {
            groupSequencer.clean();
            return true;
        }

        groupSequencer.update(dt);
        return groupSequencer.getState() == SequencerState.FINISHED;
    }

    public override void clean()
    {
        base.clean();
        if (groupSequencer != null)
        {
            groupSequencer.clean();
        }
    }
}

[Serializable]
public class SequenceUnit
{
    protected SequenceContext context;

    protected SequenceInfo info;

    protected float time;

    protected bool flaggedEndUnit;

    public SequenceUnit(SequenceInfo info)
    {
        this.info = info;
    }

    public virtual void visit(ISequenceUnitVisitor visitor)
    {
    }

    public virtual void init(SequenceContext context)
    {
        this.context = context;
    }

    public virtual bool isValid()
    {
        var valid = info != null;
        if (valid)
        {
            valid = info.type > 0;
        }

        return valid;
    }

    /// <summary>
    /// Resets the unit's own clock and end flag so the unit can be started again after a rewind.
    /// </summary>
    public virtual void start()
    {
        time = 0;
        flaggedEndUnit = false;
        if (!System.String.IsNullOrEmpty(info.initInvokeMethod))
        {
            // The invoker is optional: if the context object is missing or not an
            // ISequenceInvokeHandler, the call is skipped.
            var o = context.getContextObject(ContextType.sequenceInvoker) as ISequenceInvokeHandler;
            if (o != null)
            {
                o.invoke(info.initInvokeMethod, this);
            }
        }
    }

    public virtual bool update(float dt)
    {
        time += dt;
        // Subclasses call this first and treat true as an immediate end.
        return flaggedEndUnit;
    }

    public virtual void clean()
    {
        if (!System.String.IsNullOrEmpty(info.finishInvokeMethod))
        {
            var o = context.getContextObject(ContextType.sequenceInvoker) as ISequenceInvokeHandler;
            if (o != null)
            {
                o.invoke(info.finishInvokeMethod, this);
            }
        }
    }

    public virtual void endUnit()
    {
        flaggedEndUnit = true;
    }

    public virtual bool isBlocking()
    {
        return info.blocking;
    }

    public virtual float getStartTime()
    {
        return info.startTime;
    }

    public virtual PoolComponent getPoolComponent()
    {
        return context.getContextObject(ContextType.pool) as PoolComponent;
    }

    /// <summary>
    /// The pooled object must carry a SequenceUnitInfoComponent, which is handed this unit.
    /// </summary>
    public virtual GameObject createSequenceUnitPrefabGO(GameObject prefab)
    {
        var prefabGOAux = getPoolComponent().create(prefab);
        var suic = prefabGOAux.GetComponent(typeof(SequenceUnitInfoComponent)) as SequenceUnitInfoComponent;
        suic.setSequenceUnit(this);
        return prefabGOAux;
    }

    /// <summary>
    /// Orders units by ascending start time, the order checkSequenceUnits expects.
    /// </summary>
    public static int compare(SequenceUnit su1, SequenceUnit su2)
    {
        return su1.getStartTime().CompareTo(su2.getStartTime());
    }
}
