/*
 * Cubic curve that also stores its length and two easing controls, in the order
 * calculateCubicBezierLengthInfo returns them. getLengthT evaluates a 0-to-1 cubic with those
 * controls, mapping a length fraction to an approximate parameter.
 */
using System;
using UnityEngine;
[Serializable]
public class LengthCubicBezierCurve : CubicBezierCurve {
  public float length;
  public float lengthC1;
  public float lengthC2;
  public LengthCubicBezierCurve () {
  }
  [NonSerialized]
  private static readonly LengthCubicBezierCurvePoolObjectFactory LENGTH_POOL_OBJECT_FACTORY = new LengthCubicBezierCurvePoolObjectFactory();
  public static PoolObjectFactory getLengthPoolObjectFactory () {
    return LENGTH_POOL_OBJECT_FACTORY;
  }
  public virtual void setLength (float _length, float _lengthC1, float _lengthC2) {
    length = _length;
    lengthC1 = _lengthC1;
    lengthC2 = _lengthC2;
  }
  public virtual float getLengthT (float t) {
    return BezierCurveCalculator.cubicBezierPoint(0, lengthC1, lengthC2, 1f, t);
  }
}
