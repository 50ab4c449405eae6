using System;

/// <summary>
/// The sequence unit of a formation (CompositeSequenceInfo).
/// </summary>
[Serializable]
public class CompositeSequenceUnit : SequenceUnit
{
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
}
