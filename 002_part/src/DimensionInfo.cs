/*
 * Holds one object's size in pixels and in world units; NumberInfo reads widthWorld to lay out
 * digits.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class DimensionInfo : MonoBehaviour
{
	public int widthPixels;
	
	public int heightPixels;
	
    public float widthWorld;
	
    public float heightWorld;
	
}
