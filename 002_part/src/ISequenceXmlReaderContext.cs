using UnityEngine;

/// <summary>
/// Resolves the prefab and clip names written in wave files.
/// </summary>
public interface ISequenceXmlReaderContext
{
	GameObject getPrefab(string name);
	AnimationClip getAnimationClip(string name);
}
