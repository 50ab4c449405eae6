/*
 * Holds a 2D cubic Bezier with endpoints p1, p2 and controls c1, c2, transforms it in place, and
 * evaluates points and tangents per axis through BezierCurveCalculator. Splitting uses de
 * Casteljau construction. Recursive halving either records the parameter ranges of pieces flat
 * within a tolerance or replaces pieces with quadratic curves. Each recursion step takes its two
 * temporary halves from the given Pool and frees them after both child calls return. Tolerances
 * are squared once on entry, so the tests compare squared distances.
 */
using System;
using UnityEngine;
[Serializable]
public class CubicBezierCurve {
  public Vector2 p1;
  public Vector2 p2;
  public Vector2 c1;
  public Vector2 c2;
  public CubicBezierCurve () {
  }
  /// <summary>
  /// Scale applied to the squared third difference in shouldSplitForDegreeReduction before it is
  /// compared with the squared tolerance.
  /// </summary>
  [NonSerialized]
  public static readonly float v3div_sq36 = 0.0023148148f;
  [NonSerialized]
  private static readonly CubicBezierCurvePoolObjectFactory POOL_OBJECT_FACTORY = new CubicBezierCurvePoolObjectFactory();
  public static PoolObjectFactory getPoolObjectFactory () {
    return POOL_OBJECT_FACTORY;
  }
  /// <summary>
  /// Negates every y, reflecting the curve across the x axis; mirrorY below negates x instead.
  /// </summary>
  public virtual void mirrorX () {
    p1.y = -p1.y;
    p2.y = -p2.y;
    c1.y = -c1.y;
    c2.y = -c2.y;
  }
  public virtual void mirrorY () {
    p1.x = -p1.x;
    p2.x = -p2.x;
    c1.x = -c1.x;
    c2.x = -c2.x;
  }
  public virtual void mirrorXY () {
    p1.x = -p1.x;
    p2.x = -p2.x;
    c1.x = -c1.x;
    c2.x = -c2.x;
    p1.y = -p1.y;
    p2.y = -p2.y;
    c1.y = -c1.y;
    c2.y = -c2.y;
  }
  public virtual void offset (float x, float y) {
    p1.x += x;
    p2.x += x;
    c1.x += x;
    c2.x += x;
    p1.y += y;
    p2.y += y;
    c1.y += y;
    c2.y += y;
  }
  public virtual void setCurve (float p1x, float p1y, float c1x, float c1y, float c2x, float c2y, float p2x, float p2y) {
    p1.x = p1x;
    p1.y = p1y;
    c1.x = c1x;
    c1.y = c1y;
    c2.x = c2x;
    c2.y = c2y;
    p2.x = p2x;
    p2.y = p2y;
  }
  public virtual void setCurve (Vector2 _p1, Vector2 _c1, Vector2 _c2, Vector2 _p2) {
    p1.Set(_p1.x, _p1.y);
    c1.Set(_c1.x, _c1.y);
    c2.Set(_c2.x, _c2.y);
    p2.Set(_p2.x, _p2.y);
  }
  public virtual void setCurve (CubicBezierCurve curve) {
    p1.Set(curve.p1.x, curve.p1.y);
    c1.Set(curve.c1.x, curve.c1.y);
    c2.Set(curve.c2.x, curve.c2.y);
    p2.Set(curve.p2.x, curve.p2.y);
  }
  public virtual float getPointX (float t) {
    return BezierCurveCalculator.cubicBezierPoint(p1.x, c1.x, c2.x, p2.x, t);
  }
  public virtual float getPointY (float t) {
    return BezierCurveCalculator.cubicBezierPoint(p1.y, c1.y, c2.y, p2.y, t);
  }
  public virtual void fillPoint (ref Vector2 point, float t) {
    point.x = BezierCurveCalculator.cubicBezierPoint(p1.x, c1.x, c2.x, p2.x, t);
    point.y = BezierCurveCalculator.cubicBezierPoint(p1.y, c1.y, c2.y, p2.y, t);
  }
  public virtual float getTrangentRotationDegrees (float t) {
    // Atan2 receives the x derivative as its first argument, so the angle is measured from +y. A
    // tangent along +y gives 0, and one along +x gives -90.
    return -Mathf.Atan2(BezierCurveCalculator.cubicBezierTangent(p1.x, c1.x, c2.x, p2.x, t), BezierCurveCalculator.cubicBezierTangent(p1.y, c1.y, c2.y, p2.y, t)) * Mathf.Rad2Deg;
  }
  public virtual float getTangentX (float t) {
    return BezierCurveCalculator.cubicBezierTangent(p1.x, c1.x, c2.x, p2.x, t);
  }
  public virtual float getTangentY (float t) {
    return BezierCurveCalculator.cubicBezierTangent(p1.y, c1.y, c2.y, p2.y, t);
  }
  public virtual void fillTangent (ref Vector2 point, float t) {
    point.x = BezierCurveCalculator.cubicBezierTangent(p1.x, c1.x, c2.x, p2.x, t);
    point.y = BezierCurveCalculator.cubicBezierTangent(p1.y, c1.y, c2.y, p2.y, t);
  }
  public virtual void bestAdaptiveHalving (Pool cubicBezierCurvePool, float tolerance, FloatNonOrderedArray ta) {
    // oldSize marks where this call's values start, so removeDuplicateTs sorts and merges only
    // those. Each flat piece appends both its tMin and its tMax, so interior boundaries arrive
    // twice and get merged.
    int oldSize = ta.getSize();
    adaptiveHalving(cubicBezierCurvePool, 0, 1, tolerance * tolerance, ta, false);
    BezierCurveCalculator.removeDuplicateTs(ta, oldSize);
  }
  public virtual void fastAdaptiveHalving (Pool cubicBezierCurvePool, float tolerance, FloatNonOrderedArray ta) {
    int oldSize = ta.getSize();
    adaptiveHalving(cubicBezierCurvePool, 0, 1, tolerance * tolerance, ta, true);
    BezierCurveCalculator.removeDuplicateTs(ta, oldSize);
  }
  public virtual void toQuadDegreeReduction (Pool cubicBezierCurvePool, float precision, NonOrderedPooledArray quadraticCurves) {
    adaptiveHalvingForDegreeReduction(cubicBezierCurvePool, 0, 1, precision * precision, quadraticCurves);
  }
  public virtual void halfSplitCurve (CubicBezierCurve first, CubicBezierCurve second) {
    // All coordinates are read into locals before first and second are written, so either target
    // may be this curve itself. Example: (0,0),(0,1),(1,1),(1,0) splits at (0.5,0.75), which is
    // the point at t=0.5.
    float p1x = p1.x;
    float p2x = p2.x;
    float p1y = p1.y;
    float p2y = p2.y;
    float c1x = c1.x;
    float c1y = c1.y;
    float c2x = c2.x;
    float c2y = c2.y;
    float q1x = (p1x + c1x) / 2;
    float q1y = (p1y + c1y) / 2;
    float q2x = (c1x + c2x) / 2;
    float q2y = (c1y + c2y) / 2;
    float q3x = (c2x + p2x) / 2;
    float q3y = (c2y + p2y) / 2;
    float r1x = (q1x + q2x) / 2;
    float r1y = (q1y + q2y) / 2;
    float r2x = (q2x + q3x) / 2;
    float r2y = (q2y + q3y) / 2;
    float r3x = (r1x + r2x) / 2;
    float r3y = (r1y + r2y) / 2;
    first.setCurve(p1x, p1y, q1x, q1y, r1x, r1y, r3x, r3y);
    second.setCurve(r3x, r3y, r2x, r2y, q3x, q3y, p2x, p2y);
  }
  public virtual void splitCurve (float tSplit, CubicBezierCurve first, CubicBezierCurve second) {
    // Same de Casteljau steps as halfSplitCurve, but at an arbitrary tSplit. The locals again let
    // first or second be this curve.
    float p1x = p1.x;
    float p1y = p1.y;
    float c1x = c1.x;
    float c1y = c1.y;
    float c2x = c2.x;
    float c2y = c2.y;
    float p2x = p2.x;
    float p2y = p2.y;
    float q1x = p1x + tSplit * (c1x - p1x);
    float q1y = p1y + tSplit * (c1y - p1y);
    float q2x = c1x + tSplit * (c2x - c1x);
    float q2y = c1y + tSplit * (c2y - c1y);
    float q3x = c2x + tSplit * (p2x - c2x);
    float q3y = c2y + tSplit * (p2y - c2y);
    float r1x = q1x + tSplit * (q2x - q1x);
    float r1y = q1y + tSplit * (q2y - q1y);
    float r2x = q2x + tSplit * (q3x - q2x);
    float r2y = q2y + tSplit * (q3y - q2y);
    float r3x = r1x + tSplit * (r2x - r1x);
    float r3y = r1y + tSplit * (r2y - r1y);
    first.setCurve(p1x, p1y, q1x, q1y, r1x, r1y, r3x, r3y);
    second.setCurve(r3x, r3y, r2x, r2y, q3x, q3y, p2x, p2y);
  }
  public virtual void splitCurve (NonOrderedPooledArray results, float[] @params) {
    // Sorts the caller's array in place and skips values at or below 0. The remaining tail is
    // added after the loop, so results gain one curve more than the split values used.
    Array.Sort(@params);
    Pool pool = results.getPool();
    CubicBezierCurve temp = pool.newObject() as CubicBezierCurve;
    CubicBezierCurve cv = pool.newObject() as CubicBezierCurve;
    cv.setCurve(this);
    float lastParam = 0;
    int i = 0;
    for (i = 0; i < @params.Length; i++) {
      if (@params[i] <= 0)
        continue;
      // cv always holds the part after lastParam, so each global parameter is rescaled into that
      // range. Example: params 0.25 then 0.5 split at 0.25 and then at 0.25/0.75 = 1/3. A repeated
      // value splits at local 0 and adds a piece collapsed to one point.
      cv.splitCurve((@params[i] - lastParam) / (1 - lastParam), temp, cv);
      (results.add() as CubicBezierCurve).setCurve(temp);
      lastParam = @params[i];
    }
    (results.add() as CubicBezierCurve).setCurve(cv);
    pool.free(temp);
    pool.free(cv);
  }
  public virtual bool convexHullShouldSplit (float squareTolerance) {
    return getConvexHullSquaredFlatness() > squareTolerance;
  }
  public virtual float getConvexHullSquaredFlatness () {
    // Largest squared distance from either control point to the chord p1-p2.
    float d1 = Segment.pointToSegSqEucDist(c1.x, c1.y, p1.x, p1.y, p2.x, p2.y);
    float d2 = Segment.pointToSegSqEucDist(c2.x, c2.y, p1.x, p1.y, p2.x, p2.y);
    return d1 <= d2 ? d2 : d1;
  }
  public virtual bool lineDefectShouldSplit (float squareTolerance) {
    return getLineDefectSquaredFlatness() > squareTolerance;
  }
  public virtual float getLineDefectSquaredFlatness () {
    // d1 and d2 are squared distances between c1 and the 1/3 point
    // of the straight line between p1 and p2 and c2 and the 2/3
    // point of the straight line between p1 and p2 respectively
    float d1 = Vector2Utils.pointToPointSqEucDist(c1.x, c1.y, ((2 * p1.x) + p2.x) / 3, ((2 * p1.y) + p2.y) / 3);
    float d2 = Vector2Utils.pointToPointSqEucDist(c2.x, c2.y, (p1.x + (2 * p2.x)) / 3, (p1.y + (2 * p2.y)) / 3);
    // Zero when the controls sit at the chord's thirds; the cubic is then the straight chord
    // traced at constant speed.
    return d1 + d2;
  }
  public virtual void adaptiveHalving (Pool pool, float tMin, float tMax, float squareTolerance, FloatNonOrderedArray ta, bool fast) {
    // fast picks the line-defect test, otherwise the convex-hull test is used. tMin and tMax track
    // this piece's range in the parameter of the curve where recursion started.
    if (fast ? lineDefectShouldSplit(squareTolerance) : convexHullShouldSplit(squareTolerance)) {
      CubicBezierCurve temp1 = pool.newObject() as CubicBezierCurve;
      CubicBezierCurve temp2 = pool.newObject() as CubicBezierCurve;
      float tHalf = (tMin + tMax) / 2;
      halfSplitCurve(temp1, temp2);
      temp1.adaptiveHalving(pool, tMin, tHalf, squareTolerance, ta, fast);
      temp2.adaptiveHalving(pool, tHalf, tMax, squareTolerance, ta, fast);
      pool.free(temp1);
      pool.free(temp2);
    } else {
      ta.add(tMin);
      ta.add(tMax);
    }
  }
  public virtual void adaptiveHalvingForDegreeReduction (Pool pool, float tMin, float tMax, float squareTolerance, NonOrderedPooledArray quadraticCurves) {
    if (shouldSplitForDegreeReduction(squareTolerance)) {
      CubicBezierCurve cfirst = pool.newObject() as CubicBezierCurve;
      CubicBezierCurve csecond = pool.newObject() as CubicBezierCurve;
      float tHalf = (tMin + tMax) / 2;
      halfSplitCurve(cfirst, csecond);
      cfirst.adaptiveHalvingForDegreeReduction(pool, tMin, tHalf, squareTolerance, quadraticCurves);
      csecond.adaptiveHalvingForDegreeReduction(pool, tHalf, tMax, squareTolerance, quadraticCurves);
      pool.free(cfirst);
      pool.free(csecond);
    } else {
      // Leaves are reached first half before second, so quadratics are appended in order along the
      // curve.
      QuadraticBezierCurve qb = quadraticCurves.add() as QuadraticBezierCurve;
      applyMidPointApprox(qb);
    }
  }
  /// <summary>
  /// (3c1-p1)/2 is the quadratic control that matches the cubic's start tangent, and (3c2-p2)/2 the
  /// one that matches its end tangent; the two are averaged. Example: a cubic raised from a
  /// quadratic with control Q has c1 = (p1+2Q)/3, so the first estimate is exactly Q.
  /// </summary>
  public virtual void applyMidPointApprox (QuadraticBezierCurve quad) {
    float p1x = p1.x;
    float p1y = p1.y;
    float p2x = p2.x;
    float p2y = p2.y;
    float lastC1x = ((3 * c1.x) - p1x) / 2;
    float lastC1y = ((3 * c1.y) - p1y) / 2;
    float lastC2x = ((3 * c2.x) - p2x) / 2;
    float lastC2y = ((3 * c2.y) - p2y) / 2;
    quad.setCurve(p1x, p1y, (lastC1x + lastC2x) / 2, (lastC1y + lastC2y) / 2, p2x, p2y);
  }
  public virtual bool shouldSplitForDegreeReduction (float squareTolerance) {
    // d1 = (p2-p1) - 3(c2-c1) is the third difference, which is zero only when the cubic is a
    // raised quadratic. Halving divides it by 8 and the tested value by 64, so for a positive
    // tolerance the recursion ends.
    float d1x = c2.x - c1.x;
    d1x = (p2.x - p1.x) - d1x - d1x - d1x;
    float d1y = c2.y - c1.y;
    d1y = (p2.y - p1.y) - d1y - d1y - d1y;
    float d1 = (d1x * d1x) + (d1y * d1y);
    return !((d1 * v3div_sq36) < squareTolerance);
  }
  public virtual CubicBezierCurve clone () {
    // Creates a new instance outside any pool; Vector2 is a struct, so the assignments copy the
    // coordinates.
    CubicBezierCurve curve = new CubicBezierCurve();
    curve.p1 = p1;
    curve.p2 = p2;
    curve.c1 = c1;
    curve.c2 = c2;
    return curve;
  }
}
