/// <summary>
/// Runs a sequence unit's init and finish methods by name (SequenceContext slot 4).
/// </summary>
public interface ISequenceInvokeHandler
{
	void invoke(string methodName, SequenceUnit sequenceUnit);
}
