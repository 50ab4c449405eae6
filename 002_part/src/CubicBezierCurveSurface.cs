/*
 * Keeps one pooled cubic together with its quadratic approximation at precision 0.1, and answers
 * nearest-point queries by asking each quadratic. init builds both only while no curve is held.
 * update rebuilds them and needs a prior init. clean frees the curve so that init works again.
 */
using System;
using UnityEngine;
[Serializable]
public class CubicBezierCurveSurface {
  [NonSerialized]
  protected const float DEFAULT_PRECISION = 0.1f;
  protected readonly Pool pool;
  protected NonOrderedPooledArray quadraticCurves;
  protected CubicBezierCurve curve;
  public CubicBezierCurveSurface (Pool _pool) {
    pool = _pool;
    quadraticCurves = new NonOrderedPooledArray(QuadraticBezierCurve.getPoolObjectFactory());
  }
  public virtual void init (float p1x, float p1y, float c1x, float c1y, float c2x, float c2y, float p2x, float p2y) {
    if (curve == null) {
      curve = pool.newObject() as CubicBezierCurve;
      curve.setCurve(p1x, p1y, c1x, c1y, c2x, c2y, p2x, p2y);
      curve.toQuadDegreeReduction(pool, DEFAULT_PRECISION, quadraticCurves);
    }
  }
  /// <summary>
  /// nearesetPoints needs one slot per quadratic. Each quadratic that finds a point fills the next
  /// slot, and the number filled is returned.
  /// </summary>
  public virtual int calculateNearestPoint (QuadBezierNearestPointCalculator calculator, Vector2 point, Vector2[] nearesetPoints) {
    int size = quadraticCurves.getSize();
    int found = 0;
    int i = 0;
    for (i = 0; i < size; i++) {
      if ((quadraticCurves.getElement(i) as QuadraticBezierCurve).calculateNearestPoint(calculator, point)) {
        nearesetPoints[found++].Set(calculator.nearestPos.x, calculator.nearestPos.y);
      }
    }
    return found;
  }
  public virtual void update (float p1x, float p1y, float c1x, float c1y, float c2x, float c2y, float p2x, float p2y) {
    curve.setCurve(p1x, p1y, c1x, c1y, c2x, c2y, p2x, p2y);
    // The array is cleared first because the reduction appends to it.
    quadraticCurves.clear();
    curve.toQuadDegreeReduction(pool, DEFAULT_PRECISION, quadraticCurves);
  }
  public virtual void clean () {
    if (curve != null) {
      pool.free(curve);
      curve = null;
      quadraticCurves.clear();
    }
  }
  public virtual CubicBezierCurve getCurve () {
    return curve;
  }
  public virtual NonOrderedPooledArray getQuadraticCurves () {
    return quadraticCurves;
  }
}
