/*
 * Pairs a scene object with the time after which EndStoryController shows it.
 */
using System;
[Serializable]
public class ESActivateObject
{
	public UnityEngine.GameObject @object;
	public float startTime;
}
