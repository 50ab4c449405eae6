using System;

/// <summary>
/// Builds the formation units for SequenceBuilder (context slot 2).
/// </summary>
[Serializable]
public class CompositeSequenceBuilder : IDelegateSequenceBuilder
{
	/// <summary>
	/// Returns null for any info that is not a formation, and SequenceBuilder leaves it out.
	/// </summary>
	public virtual SequenceUnit build(SequenceBuilder builder, SequenceInfo sequenceInfo)
	{
		CompositeSequenceInfo compositeSequenceInfo = sequenceInfo as CompositeSequenceInfo;
		return (compositeSequenceInfo != null) ? new CompositeSequenceUnit(compositeSequenceInfo) : null;
	}
}
