/// <summary>
/// Builds the units of the sequence info types SequenceBuilder does not know (context slot 2).
/// </summary>
public interface IDelegateSequenceBuilder
{
	SequenceUnit build(SequenceBuilder builder, SequenceInfo sequenceInfo);
}
