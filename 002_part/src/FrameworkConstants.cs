/*
 * Shared tag names, and the fixed slot layout of the SequenceContext object array used by sequence
 * building.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class FrameworkConstants
{
    [NonSerialized]
	public const string POOL_TAG = "Pool";
    [NonSerialized]
	public const string STRETCH_TAG = "Stretch";
    [NonSerialized]
	public const string MAIN_CAMERA_TAG = "MainCamera";
    /// <summary>
    /// Slot indices into a SequenceContext's object array; each index must stay below
    /// SEQUENCE_CONTEXT_SIZE.
    /// </summary>
    [NonSerialized]
	public const int SEQUENCER_INDEX = 0;
    [NonSerialized]
	public const int POOL_COMPONENT_INDEX = 1;
    [NonSerialized]
	public const int BUILDER_DELEGATE_INDEX = 2;
    [NonSerialized]
	public const int CONTROLLER_INDEX = 3;
    [NonSerialized]
	public const int INVOKE_HANDLER_INDEX = 4;
    [NonSerialized]
	public const int SEQUENCE_CONTEXT_SIZE = 10;
}
