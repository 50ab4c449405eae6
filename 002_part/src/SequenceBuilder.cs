/*
 * Turns a list of sequence infos into a Sequencer that shares the given context. Each info becomes
 * one unit, chosen by its type code. Animation and group types map to built-in units. References
 * are expanded from a template that has the same id. Any other type is passed to a delegate
 * builder held in the context. Entries that yield no unit are skipped, and the sequencer is
 * initialised once all units are added.
 */
using System.Collections;
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class SequenceBuilder
{
	public SequenceContext context;
	
	public Hashtable templateSequenceInfos;
	
	public UnityScript.Lang.Array sequenceInfos;
	
	public SequenceBuilder(SequenceContext context,
						   Hashtable templateSequenceInfos,
						   UnityScript.Lang.Array sequenceInfos)
	{
		this.context = context;
		this.templateSequenceInfos = templateSequenceInfos;
		this.sequenceInfos = sequenceInfos;
	}
	
	public virtual void  setContextObject(int index,object contextObject)
	{
		context.setContextObject(index, contextObject);
	}
	
	public virtual Sequencer build()
	{
		var sequencer = new Sequencer(context);
		// The sequencer is in the context before any unit is created.
		setContextObject(FrameworkConstants.SEQUENCER_INDEX, sequencer);
		if (sequenceInfos != null)
		{
			SequenceInfo sequenceInfo = null;
			SequenceUnit sequenceUnit = null;
			
			for (int i = 0; i < sequenceInfos.length; i++)
			{	
				sequenceInfo = (sequenceInfos[i] as SequenceInfo);
				sequenceUnit = null;
				
				int type = sequenceInfo.type;
				if (type == SequenceInfo.ANIMATION_TYPE)
				{
					sequenceUnit = new AnimationSequenceUnit(sequenceInfo as AnimationSequenceInfo);
				}
				else
					if (type == SequenceInfo.GROUP_TYPE)
				{
					sequenceUnit = new GroupSequenceUnit(sequenceInfo as GroupSequenceInfo);
				}
				else
					if (type == SequenceInfo.REFERENCE_TYPE)
				{
					ReferenceSequenceInfo refSequenceInfo = (sequenceInfo as ReferenceSequenceInfo);
					// A reference whose id has no template yields no unit and is dropped.
					if (templateSequenceInfos != null && templateSequenceInfos.ContainsKey(refSequenceInfo.id))
					{
						sequenceUnit = new GroupSequenceUnit(templateSequenceInfos[refSequenceInfo.id] as TemplateSequenceInfo, refSequenceInfo);
					}
				}
				else
					{
						object tempObject;
						// Other types go to whatever object sits in the builder-delegate slot,
						// converted with Boo runtime coercion when it is not already of the right
						// interface.
						tempObject = context.getContextObject(FrameworkConstants.BUILDER_DELEGATE_INDEX);
						if (! (tempObject is IDelegateSequenceBuilder))
						{
							tempObject = RuntimeServices.Coerce(tempObject, typeof(IDelegateSequenceBuilder));
						}
						IDelegateSequenceBuilder builder = (IDelegateSequenceBuilder) tempObject;
						if (builder != null)
						{
							sequenceUnit = builder.build(this, sequenceInfo);
						}
					}
				// Units are added in list order.
				if (sequenceUnit != null)
				{
					sequencer.addSequenceUnit(sequenceUnit);
				}
			}
		}
		
		// init runs even when no unit was added.
		sequencer.init();
		
		return sequencer;
	}
}
