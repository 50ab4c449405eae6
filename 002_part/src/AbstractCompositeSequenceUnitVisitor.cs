using System;

/// <summary>
/// A sequence unit visitor that is also shown the formation units.
/// </summary>
[Serializable]
public class AbstractCompositeSequenceUnitVisitor : AbstractSequenceUnitVisitor
{
	public virtual void compositeSequenceUnit(CompositeSequenceUnit sequenceUnit)
	{
	}
}
