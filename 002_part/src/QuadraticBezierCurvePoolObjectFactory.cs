/*
 * Pool factory that creates new, empty QuadraticBezierCurve objects; destroy does nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class QuadraticBezierCurvePoolObjectFactory : PoolObjectFactory {
  public QuadraticBezierCurvePoolObjectFactory () {
  }
  public virtual object createObject () {
    return new QuadraticBezierCurve();
  }
  public virtual void destroy (object @object) {
  }
}
