/*
 * Holds a quadratic Bézier curve with endpoints p1 and p2 and control point c, evaluated through
 * BezierCurveCalculator. Adaptive halving splits the curve at its midpoint, again and again, until
 * each piece is flat enough. It appends each flat piece's parameter range to a
 * FloatNonOrderedArray, taking the temporary halves from a Pool and returning them once both are
 * done. The static factory is meant for pools of these curves.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class QuadraticBezierCurve
{
    [NonSerialized]
    private static readonly QuadraticBezierCurvePoolObjectFactory POOL_OBJECT_FACTORY = new QuadraticBezierCurvePoolObjectFactory();

    public Vector2 p1;
    public Vector2 p2;
    public Vector2 c;

    public static QuadraticBezierCurvePoolObjectFactory getPoolObjectFactory()
    {
        return POOL_OBJECT_FACTORY;
    }

    public virtual void setCurve(float p1x, float p1y, float cx, float cy, float p2x, float p2y)
    {
        this.p1.x = p1x;
        this.p1.y = p1y;
        this.c.x = cx;
        this.c.y = cy;
        this.p2.x = p2x;
        this.p2.y = p2y;
    }

    public virtual void setCurve(Vector2 _p1, Vector2 _c, Vector2 _p2)
    {
        p1.Set(_p1.x, _p1.y);
        c.Set(_c.x, _c.y);
        p2.Set(_p2.x, _p2.y);
    }

    public virtual float getPointX(float t)
    {
        return BezierCurveCalculator.quadraticBezierPoint(p1.x, c.x, p2.x, t);
    }

    public virtual float getPointY(float t)
    {
        return BezierCurveCalculator.quadraticBezierPoint(p1.y, c.y, p2.y, t);
    }

    public virtual void fillPoint(ref Vector2 point, float t)
    {
        // Writes through ref so the caller's Vector2 is filled in place.
        point.x = BezierCurveCalculator.quadraticBezierPoint(p1.x, c.x, p2.x, t);
        point.y = BezierCurveCalculator.quadraticBezierPoint(p1.y, c.y, p2.y, t);
    }

    public virtual float getTangentX(float t)
    {
        return BezierCurveCalculator.quadraticBezierTangent(p1.x, c.x, p2.x, t);
    }

    public virtual float getTangentY(float t)
    {
        return BezierCurveCalculator.quadraticBezierTangent(p1.y, c.y, p2.y, t);
    }

    public virtual void fillTangent(ref Vector2 point, float t)
    {
        point.x = BezierCurveCalculator.quadraticBezierTangent(p1.x, c.x, p2.x, t);
        point.y = BezierCurveCalculator.quadraticBezierTangent(p1.y, c.y, p2.y, t);
    }

    public virtual void bestAdaptiveHalving(Pool pool, float tolerance, FloatNonOrderedArray ta)
    {
        int initialSize = ta.getSize();
        // Squares the tolerance once because both flatness tests compare squared distances.
        adaptiveHalving(pool, 0, 1f, tolerance * tolerance, ta, false);
        // Each leaf adds both of its ends, so every interior split value is in ta twice; the count
        // before halving goes along with ta.
        BezierCurveCalculator.removeDuplicateTs(ta, initialSize);
    }

    public virtual void fastAdaptiveHalving(Pool pool, float tolerance, FloatNonOrderedArray ta)
    {
        int initialSize = ta.getSize();
        adaptiveHalving(pool, 0, 1f, tolerance * tolerance, ta, true);
        BezierCurveCalculator.removeDuplicateTs(ta, initialSize);
    }

    public virtual bool calculateNearestPoint(QuadBezierNearestPointCalculator calculator, float x, float y)
    {
        calculator.update(p1.x, p1.y, c.x, c.y, p2.x, p2.y);
        return calculator.findNearestPoint(x, y);
    }

    public virtual bool calculateNearestPoint(QuadBezierNearestPointCalculator calculator, Vector2 point)
    {
        calculator.update(p1.x, p1.y, c.x, c.y, p2.x, p2.y);
        return calculator.findNearestPoint(point.x, point.y);
    }

    public virtual void halfSplitCurve(QuadraticBezierCurve first, QuadraticBezierCurve second)
    {
        float aX = this.p1.x;
        float aY = this.p1.y;
        float bX = this.c.x;
        float bY = this.c.y;
        float cX = this.p2.x;
        float cY = this.p2.y;
        // Midpoint subdivision: with p1(0,0), c(2,2), p2(4,0), d=(1,1), e=(3,1) and f=(2,1), the
        // point on the curve at t=0.5. The halves are (0,0),(1,1),(2,1) and (2,1),(3,1),(4,0).
        float dX = (aX + bX) / 2f;
        float dY = (aY + bY) / 2f;
        float eX = (bX + cX) / 2f;
        float eY = (bY + cY) / 2f;
        float fX = (dX + eX) / 2f;
        float fY = (dY + eY) / 2f;
        first.setCurve(aX, aY, dX, dY, fX, fY);
        second.setCurve(fX, fY, eX, eY, cX, cY);
    }

    public virtual bool convexHullShouldSplit(float squareTolerance)
    {
        return getConvexHullSquaredFlatness() > squareTolerance;
    }

    public virtual float getConvexHullSquaredFlatness()
    {
        // Squared distance from the control point to the chord p1–p2.
        return Segment.pointToSegSqEucDist(c.x, c.y, p1.x, p1.y, p2.x, p2.y);
    }

    public virtual bool lineDefectShouldSplit(float squareTolerance)
    {
        return getLineDefectSquaredFlatness() > squareTolerance;
    }

    public virtual float getLineDefectSquaredFlatness()
    {
        // Squared distance from the control point to the midpoint of the chord, which is simpler
        // than the convex-hull test.
        return Vector2Utils.pointToPointSqEucDist(c.x, c.y, (p1.x + p2.x) / 2f, (p1.y + p2.y) / 2f);
    }

    public virtual void adaptiveHalving(Pool pool, float tMin, float tMax, float squareTolerance, FloatNonOrderedArray ta, bool fast)
    {
        // fast picks the midpoint test, otherwise the chord-distance test.
        bool shouldSplit = !fast ? convexHullShouldSplit(squareTolerance) : lineDefectShouldSplit(squareTolerance);
        if (shouldSplit)
        {
            // The pool must return QuadraticBezierCurve objects; two of them are held at each
            // level of recursion until both halves are done.
            QuadraticBezierCurve a = (pool.newObject() as QuadraticBezierCurve);
            QuadraticBezierCurve b = (pool.newObject() as QuadraticBezierCurve);
            // Children cover [tMin, t] and [t, tMax] of this call's range, so leaf ranges are in
            // terms of the original curve.
            float t = (tMin + tMax) / 2f;
            halfSplitCurve(a, b);
            a.adaptiveHalving(pool, tMin, t, squareTolerance, ta, fast);
            b.adaptiveHalving(pool, t, tMax, squareTolerance, ta, fast);
            pool.free(a);
            pool.free(b);
        }
        else
        {
            // A flat piece adds its range, so a curve that is already flat gives [0, 1] and a
            // single split gives [0, 0.5, 0.5, 1].
            ta.add(tMin);
            ta.add(tMax);
        }
    }
}
