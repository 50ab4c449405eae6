using System;
using UnityEngine;

/// <summary>
/// A formation of aliens: prefab carries a CompositeAlienInfo.
/// </summary>
[Serializable]
public class CompositeSequenceInfo : SequenceInfo
{
	[NonSerialized]
	public const int COMPOSITE_TYPE = 4;

	public GameObject prefab;

	public CompositeSequenceInfo()
	{
		// Not a type SequenceBuilder knows, so CompositeSequenceBuilder builds it.
		type = COMPOSITE_TYPE;
	}
}
