using System;

/// <summary>
/// Places the template with this id; the reference gives it its start time and blocking.
/// </summary>
[Serializable]
public class ReferenceSequenceInfo : SequenceInfo
{
	public string id;

	public ReferenceSequenceInfo()
	{
		// Matches REFERENCE_TYPE.
		type = 3;
	}
}
