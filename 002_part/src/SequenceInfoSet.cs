using System.Collections;
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


/// <summary>
/// Collection of sequence info, that is needed to describe one type of sequence with all its resources.
/// </summary>	
[Serializable]
public class SequenceInfoSet
{
	public Hashtable templateSequenceInfos;
	
	public UnityScript.Lang.Array sequenceInfos;
	
	public SequenceInfoSet()
	{
		templateSequenceInfos = new Hashtable();
		sequenceInfos = new UnityScript.Lang.Array();
	}
	
	public virtual void  addTemplate(TemplateSequenceInfo template)
	{
		// Hashtable.Add throws on a duplicate template id.
		templateSequenceInfos.Add(template.id, template);
	}
}
