/*
 * Pairs one curve property with an AnimationCurve of its values and lets that curve be copied or
 * mirrored. Mirroring reflects the curve's values about zero, but only for properties on the
 * mirrored axis.
 */
using System;
using UnityEngine;

[Serializable]
public class CurvePropertyAnimation
{
    public CurveProperty property;
    public AnimationCurve animationCurve;
    
    public virtual CurvePropertyAnimation clone()
    {
        // Keyframe is a struct, so copying the elements into a new array and building a new
        // AnimationCurve from them gives a copy whose edits never reach the original. The wrap
        // modes are set separately because the constructor does not take them.
        CurvePropertyAnimation clone = new CurvePropertyAnimation();
        clone.property = property;
        Keyframe[] keyframes = new Keyframe[this.animationCurve.length];
        int i = 0;
        for(i = 0; i < keyframes.Length; i++)
        {
            keyframes[i] = this.animationCurve[i];
        }
        clone.animationCurve = new AnimationCurve(keyframes);
        clone.animationCurve.preWrapMode = this.animationCurve.preWrapMode;
        clone.animationCurve.postWrapMode = this.animationCurve.postWrapMode;
        
        return clone;
    }
    
    public virtual void  mirrorX()
    {
        // An X mirror changes only the Y properties; every other property returns unchanged.
        switch (this.property){
            case CurveProperty.P1Y:
                break;
            case CurveProperty.P2Y:
                break;
            case CurveProperty.C1Y:
                break;
            case CurveProperty.C2Y:
                break;
            case CurveProperty.P1C1Y:
                break;
            case CurveProperty.P2C2Y:
                break;
            case CurveProperty.P1C1C2Y:
                break;
            case CurveProperty.P2C1C2Y:
                break;
            default:
                return;
        }
        
        Keyframe k = new Keyframe();
        // Unity's keys getter returns a copy, so the edited array must be assigned back for the
        // change to take effect.
        Keyframe[] keys = this.animationCurve.keys;
        int i = 0;
        for(i = 0; i < keys.Length; i++)
        {
            k = keys[i];
            // Negating the value and both tangents reflects the curve about zero while keeping it
            // smooth: a key at 2 with slope 1 becomes -2 with slope -1.
            k.value *= -1; k.inTangent  *= -1; k.outTangent *= -1;
            keys[i] = k;
        }
        this.animationCurve.keys = keys;
    }
    
    public virtual void  mirrorY()
    {
        // A Y mirror changes only the X properties; every other property returns unchanged.
        switch (this.property){
            case CurveProperty.P1X:
                break;
            case CurveProperty.P2X:
                break;
            case CurveProperty.C1X:
                break;
            case CurveProperty.C2X:
                break;
            case CurveProperty.P1C1X:
                break;
            case CurveProperty.P2C2X:
                break;
            case CurveProperty.P1C1C2X:
                break;
            case CurveProperty.P2C1C2X:
                break;
            default:
                return;
        }
        
        Keyframe k = new Keyframe();
        Keyframe[] keys = this.animationCurve.keys;
        int i = 0;
        for(i = 0; i < keys.Length; i++)
        {
            k = keys[i];
            k.value *= -1; k.inTangent  *= -1; k.outTangent *= -1;
            keys[i] = k;
        }
        this.animationCurve.keys = keys;
    }
    
    public virtual void  mirrorXY()
    {
        // Both axes flip, so every property is negated without checking which one it is.
        Keyframe k = new Keyframe();
        Keyframe[] keys = this.animationCurve.keys;
        int i = 0;
        for(i = 0; i < keys.Length; i++)
        {
            k = keys[i];
            k.value *= -1; k.inTangent  *= -1; k.outTangent *= -1;
            keys[i] = k;
        }
        this.animationCurve.keys = keys;
    }
}
