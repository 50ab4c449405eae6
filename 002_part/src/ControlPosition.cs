/*
 * Pairs a screen-edge anchor with an extra offset, in world units, for placing controls.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ControlPosition
{
	public ControlLocation location;
	
	public Vector2 offset;
	
}
