using System;

/// <summary>
/// Slots of SequenceContext that sequence units read; the same slots as FrameworkConstants.
/// </summary>
[Serializable]
public class ContextType
{
	public const int pool = FrameworkConstants.POOL_COMPONENT_INDEX;
	public const int sequenceInvoker = FrameworkConstants.INVOKE_HANDLER_INDEX;
}
