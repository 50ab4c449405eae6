using System;
using UnityEngine;

/// <summary>
/// A formation of aliens: prefab carries a CompositeAlienInfo, which is mirrored (about the x
/// axis, the y axis or both) and then offset as set here before it is built.
/// </summary>
[Serializable]
public class CompositeSequenceInfo : SequenceInfo
{
	[NonSerialized]
	public const int COMPOSITE_TYPE = 4;

	public GameObject prefab;

	public bool mirrorX;

	public bool mirrorY;

	public bool mirrorXY;

	public float offsetX;

	public float offsetY;

	public CompositeSequenceInfo()
	{
		// Not a type SequenceBuilder knows, so CompositeSequenceBuilder builds it.
		type = COMPOSITE_TYPE;
	}
}
