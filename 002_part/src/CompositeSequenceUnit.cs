using System;
using UnityEngine;

/// <summary>
/// The sequence unit of a formation (CompositeSequenceInfo): on start it takes the formation from
/// the pool, mirrors and offsets it as the info asks and builds it; the formation ends the unit
/// when its aliens are gone, and clean gives it back to the pool.
/// </summary>
[Serializable]
public class CompositeSequenceUnit : SequenceUnit
{
	public GameObject prefabGO;

	public CompositeSequenceInfo compositeSequenceInfo;

	public CompositeSequenceUnit(CompositeSequenceInfo info) : base(info)
	{
		compositeSequenceInfo = info;
	}

	/// <summary>
	/// Only visitors that know formations see this unit.
	/// </summary>
	public override void visit(ISequenceUnitVisitor visitor)
	{
		AbstractCompositeSequenceUnitVisitor compositeVisitor = visitor as AbstractCompositeSequenceUnitVisitor;
		if (compositeVisitor != null)
			compositeVisitor.compositeSequenceUnit(this);
	}

	public override void start()
	{
		prefabGO = createSequenceUnitPrefabGO(compositeSequenceInfo.prefab);
		CompositeAlienInfo composite = (CompositeAlienInfo)prefabGO.GetComponent(typeof(CompositeAlienInfo));
		if (compositeSequenceInfo.mirrorX)
			composite.mirrorX();
		if (compositeSequenceInfo.mirrorY)
			composite.mirrorY();
		if (compositeSequenceInfo.mirrorXY)
			composite.mirrorXY();
		composite.offset(compositeSequenceInfo.offsetX, compositeSequenceInfo.offsetY);
		composite.init(true);
		base.start();
	}

	public override void clean()
	{
		base.clean();
		if (prefabGO)
		{
			getPoolComponent().free(prefabGO);
			prefabGO = null;
		}
	}
}
