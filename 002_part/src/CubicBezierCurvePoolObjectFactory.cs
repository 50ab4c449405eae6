/*
 * Pool factory that creates new, empty CubicBezierCurve objects; destroy does nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class CubicBezierCurvePoolObjectFactory : PoolObjectFactory {
  public CubicBezierCurvePoolObjectFactory () {
  }
  public virtual object createObject () {
    return new CubicBezierCurve();
  }
  public virtual void destroy (object @object) {
  }
}
