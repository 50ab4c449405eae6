/*
 * Binds one animation curve to a child's x, y or rotation, and supports copying the curve and
 * mirroring it by negating its keys.
 */
using System;
using UnityEngine;

public enum ChildProperty {X, Y, ROTATION}

[Serializable]
public class ChildPropertyAnimation 
{
	public ChildProperty property;
	public AnimationCurve animationCurve;
	
	public ChildPropertyAnimation() 
	{
	}
	
	
	/* Clona a ChildPropertyAnimation*/
	public virtual ChildPropertyAnimation clone()
	{
		ChildPropertyAnimation clonedChildPropertyAnimation = new ChildPropertyAnimation();
		
		clonedChildPropertyAnimation.property = this.property;
		
		/*Creamos una copia de los keys del animation curve original*/
		Keyframe[] clonedKeys = new Keyframe[this.animationCurve.length];
		for(int i = 0; i < clonedKeys.Length; i++)
		{
			clonedKeys[i] = this.animationCurve[i];
		}
		 
		// A new curve built from the copied keys, with its wrap modes copied as well, means
		// mirroring the clone leaves the source curve untouched.
		clonedChildPropertyAnimation.animationCurve = new AnimationCurve(clonedKeys);
		clonedChildPropertyAnimation.animationCurve.preWrapMode = this.animationCurve.preWrapMode;
		clonedChildPropertyAnimation.animationCurve.postWrapMode = this.animationCurve.postWrapMode;
		return clonedChildPropertyAnimation;
	}
	
	
	public virtual void mirrorX()
	{
		// Flipping across the x axis negates Y and the rotation, since a mirrored part turns the
		// other way; X stays.
		if(this.property == ChildProperty.Y || this.property == ChildProperty.ROTATION)
		{
			// Negating the value and both tangents reflects the curve about zero while keeping its
			// shape. For example, a key with value 2 and out tangent 0.5 becomes -2 and -0.5.
			Keyframe key = new Keyframe();
			Keyframe[] keys = this.animationCurve.keys;
			for(int i = 0; i < keys.Length; i++)
			{
				key = keys[i];
				key.value = -key.value;
				key.inTangent = -key.inTangent;
				key.outTangent = -key.outTangent;
				
				keys[i] = key;
			}
			// AnimationCurve.keys returns a copy of the keys, so the edited array has to be
			// assigned back.
			this.animationCurve.keys = keys;
		}
	}
	
	
	public virtual void mirrorY()
	{
		// Mirroring across the y axis negates X and rotation, and leaves Y unchanged.
		if(this.property == ChildProperty.X || this.property == ChildProperty.ROTATION)
		{
			Keyframe key = new Keyframe();
			Keyframe[] keys = this.animationCurve.keys;
			for(int i = 0; i < keys.Length; i++)
			{
				key = keys[i];
				key.value = -key.value;
				key.inTangent = -key.inTangent;
				key.outTangent = -key.outTangent;
				
				keys[i] = key;
			}
			this.animationCurve.keys = keys;
		}
	}
	
	
	public virtual void mirrorXY()
	{
		// Negates the curve whatever its property is.
		Keyframe key = new Keyframe();
		Keyframe[] keys = this.animationCurve.keys;
		for(int i = 0; i < keys.Length; i++)
		{
			key = keys[i];
			key.value = -key.value;
			key.inTangent = -key.inTangent;
			key.outTangent = -key.outTangent;
			
			keys[i] = key;
		}
		this.animationCurve.keys = keys;
	}
	
}
