/*
 * Pool factory that creates new LengthCubicBezierCurve objects for pools of length-aware curves;
 * destroy does nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class LengthCubicBezierCurvePoolObjectFactory : PoolObjectFactory {
  public LengthCubicBezierCurvePoolObjectFactory () {
  }
  public virtual object createObject () {
    return new LengthCubicBezierCurve();
  }
  public virtual void destroy (object @object) {
  }
}
