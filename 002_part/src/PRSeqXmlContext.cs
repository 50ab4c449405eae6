/*
 * Resolves names for a sequence XML reader. Prefabs come from the pool's config with that name,
 * and animation clips are loaded from Resources. Either one is null when nothing matches.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class PRSeqXmlContext : ISequenceXmlReaderContext
{
    public PoolComponent poolComponent;
	
	public PRSeqXmlContext(PoolComponent poolComponent)
	{
		this.poolComponent = poolComponent;
	}
	
	public virtual GameObject getPrefab(string name)
	{
		var config = poolComponent.getPoolConfig(name);
		return config != null ? config.prefab : null;
	}
	
	public virtual AnimationClip getAnimationClip(string name)
	{
		return (AnimationClip) Resources.Load(name, typeof(AnimationClip));
	}
}
