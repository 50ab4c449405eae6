/*
 * Holds one quadratic Bezier p0, p1, p2 in the form p0 + 2At + Bt² and finds the point on it
 * nearest a query. update must run first, because it sets A, B and a bounding box that hitTest
 * checks for overlap. findNearestPoint builds a cubic in t and solves it with thirdDegreeEquation,
 * which leaves up to three roots in s1, s2, s3 and their number in count. It then keeps the
 * nearest in-range root and publishes it in the nearest fields.
 */
using System;
using UnityEngine;
[Serializable]
public class QuadBezierNearestPointCalculator {
  [NonSerialized]
  public const float zeroMax = 1E-07f;
  public Vector2 p0;
  public Vector2 p1;
  public Vector2 p2;
  public float nearestT;
  public Vector2 nearestPos;
  public Vector2 nearestNor;
  public float nearestDist;
  private float xMin;
  private float xMax;
  private float yMin;
  private float yMax;
  private Vector2 pos;
  private Vector2 tan;
  private Vector2 nor;
  private Vector2 A;
  private Vector2 B;
  private Vector2 posMin;
  private float count;
  private float s1;
  private float s2;
  private float s3;
  public QuadBezierNearestPointCalculator () {
    p0 = new Vector2();
    p1 = new Vector2();
    p2 = new Vector2();
    pos = new Vector2();
    tan = new Vector2();
    nor = new Vector2();
    A = new Vector2();
    B = new Vector2();
    posMin = new Vector2();
  }
  public virtual void update (float x0, float y0, float x1, float y1, float x2, float y2) {
    p0.x = x0;
    p0.y = y0;
    p1.x = x1;
    p1.y = y1;
    p2.x = x2;
    p2.y = y2;
    // With A = p1-p0 and B = p0-2p1+p2, the curve is p0 + 2At + Bt² and its derivative is 2(A +
    // Bt).
    A.x = p1.x - p0.x;
    A.y = p1.y - p0.y;
    B.x = ((x0 - (2 * x1)) + x2);
    B.y = ((y0 - (2 * y1)) + y2);
    xMin = Mathf.Min(x0, Mathf.Min(x1, x2));
    xMax = Mathf.Max(x0, Mathf.Max(x1, x2));
    yMin = Mathf.Min(y0, Mathf.Min(y1, y2));
    yMax = Mathf.Max(y0, Mathf.Max(y1, y2));
    float t = 0;
    // When p1 holds the extreme x, the box is tightened to the curve's actual extreme at t =
    // -A.x/B.x, and t is then reused for that coordinate. Example: x values 0, 2, 0 give t = 0.5
    // and xMax = 1 instead of 2.
    if (((xMin == x1) || (xMax == x1)) && (B.x != 0)) {
      t = -A.x / B.x;
      t = ((((1 - t) * (1 - t)) * x0) + (((2 * t) * (1 - t)) * x1)) + ((t * t) * x2);
      if (xMin == x1) {
        xMin = t;
      } else {
        xMax = t;
      }
    }
    if (((yMin == y1) || (yMax == y1)) && (B.y != 0)) {
      t = -A.y / B.y;
      t = ((((1 - t) * (1 - t)) * y0) + (((2 * t) * (1 - t)) * y1)) + ((t * t) * y2);
      if (yMin == y1) {
        yMin = t;
      } else {
        yMax = t;
      }
    }
  }
  public virtual bool hitTest (float bxMin, float bxMax, float byMin, float byMax) {
    bool hit;
    // Boxes that only touch along an edge count as a hit.
    if (((bxMax < xMin) || !(bxMin <= xMax))) {
      hit = false;
    } else {
      if (((byMax < yMin) || !(byMin <= yMax))) {
        hit = false;
      } else {
        hit = true;
      }
    }
    return hit;
  }
  public virtual bool findNearestPoint (float x, float y) {
    pos.x = p0.x - x;
    pos.y = p0.y - y;
    float third_a;
    float third_b;
    float third_c;
    float third_d;
    // The coefficients are those of the term of (P(t)-Q)·P'(t) for one axis only, the axis where
    // the box is wider; ties take y.
    if (!(Mathf.Abs(xMax - xMin) <= Mathf.Abs(yMax - yMin))) {
      third_a = B.x * B.x;
      third_b = 3 * (A.x * B.x);
      third_c = ((2 * A.x) * A.x) + (pos.x * B.x);
      third_d = pos.x * A.x;
    } else {
      third_a = B.y * B.y;
      third_b = 3 * (A.y * B.y);
      third_c = ((2 * A.y) * A.y) + (pos.y * B.y);
      third_d = pos.y * A.y;
    }
    bool result;
    if (!thirdDegreeEquation(third_a, third_b, third_c, third_d)) {
      result = false;
    } else {
      float t = 0;
      float d = 0;
      bool found = false;
      float bestT = 0;
      float bestDist = float.MaxValue;
      float dx = 0;
      float dy = 0;
      int i = 1;
      while (i <= count) {
        t = i != 1 ? (i != 2 ? s3 : s2) : s1;
        // Roots outside 0 to 1 are ignored, and false is returned if none remains.
        if (!(t < 0) && !(t > 1)) {
          pos = getPos(t);
          dx = x - pos.x;
          dy = y - pos.y;
          d = Mathf.Sqrt((dx * dx) + (dy * dy));
          if (!(d >= bestDist)) {
            found = true;
            bestT = t;
            bestDist = d;
            posMin.x = pos.x;
            posMin.y = pos.y;
          }
        }
        i = i + 1;
      }
      if (found) {
        // The normal is the tangent A + tB turned clockwise by a quarter turn.
        nor.x = A.y + (bestT * B.y);
        nor.y = -(A.x + (bestT * B.x));
        nor.Normalize();
        nearestT = bestT;
        nearestPos = posMin;
        nearestNor = nor;
        // The distance is negative when the query lies on the side away from the normal. Example:
        // a tangent along +x gives normal (0,-1), so a query above the curve gets a negative
        // distance.
        if (!((((x - posMin.x) * nor.x) + ((y - posMin.y) * nor.y)) >= 0)) {
          bestDist *= -1;
        }
        nearestDist = bestDist;
        result = true;
      } else {
        result = false;
      }
    }
    return result;
  }
  /// <summary>
  /// Divides by a to get t³ + at² + bt + c, then shifts by -a/3 to remove the square term; the sign
  /// of qq picks the case. Example: t³ - t gives p = -1, q = 0 and qq &lt; 0, so the three-root
  /// branch yields 1, 0 and -1.
  /// </summary>
  public virtual bool thirdDegreeEquation (float a, float b, float c, float d) {
    bool result;
    if (!(Mathf.Abs(a) <= zeroMax)) {
      float div = a;
      a = b / div;
      b = c / div;
      c = d / div;
      float p = b - (((a * a) / 3));
      float q = ((a * ((2 * a * a) - (9 * b))) / 27) + c;
      float ppp = (p * p) * p;
      float qq = (q * q) + ((4 * ppp) / 27);
      float subp = -(a / 3);
      if (!(qq <= zeroMax)) {
        div = Mathf.Sqrt(qq);
        float TA = (-q + div) / 2;
        float TB = (-q - div) / 2;
        // Signed cube roots are taken because Mathf.Pow gives NaN for a negative base with a
        // fractional exponent.
        TA = TA < 0 ? -Mathf.Pow(-TA, 1 / 3f) : Mathf.Pow(TA, 1 / 3f);
        TB = TB < 0 ? -Mathf.Pow(-TB, 1 / 3f) : Mathf.Pow(TB, 1 / 3f);
        s1 = TA + TB + subp;
        count = 1;
        result = true;
      } else {
        if (!(qq >= -zeroMax)) {
          float TA0 = 2 * Mathf.Sqrt(-p / 3);
          float TB0 = Mathf.Acos(-Mathf.Sqrt((-27 / ppp)) * q / 2) / 3;
          s1 = (TA0 * Mathf.Cos(TB0)) + subp;
          s2 = (TA0 * Mathf.Cos(TB0 - 2.0943952f)) + subp;
          s3 = (TA0 * Mathf.Cos(TB0 - 4.1887903f)) + subp;
          count = 3;
          result = true;
        } else {
          // Near-zero qq means a double root. W is the signed cube root of -q/2, giving roots 2W
          // and -W before the shift.
          float W;
          if (!(q >= 0)) {
            W = Mathf.Pow(-q / 2, 1 / 3f);
          } else {
            W = -Mathf.Pow(q / 2, 1 / 3f);
          }
          s1 = (2 * W) + subp;
          s2 = -W + subp;
          count = 2;
          result = true;
        }
      }
    } else {
      // Leading coefficient near zero: falls back to the quadratic, then to the linear equation.
      // Returns false when both the square and linear coefficients are near zero or when the
      // discriminant is negative.
      a = b;
      b = c;
      c = d;
      if (!(Mathf.Abs(a) > zeroMax)) {
        if (!(Mathf.Abs(b) > zeroMax)) {
          result = false;
        } else {
          s1 = -c / b;
          count = 1;
          result = true;
        }
      } else {
        float div0 = b * b - (4 * a * c);
        if (!(div0 > -zeroMax)) {
          result = false;
        } else {
          if (!(div0 <= zeroMax)) {
            div0 = Mathf.Sqrt(div0);
            s1 = (-b - div0) / (2 * a);
            s2 = (-b + div0) / (2 * a);
            count = 2;
            result = true;
          } else {
            s1 = -b / (2 * a);
            count = 1;
            result = true;
          }
        }
      }
    }
    return result;
  }
  public virtual Vector2 getPos (float t) {
    float k1 = (1 - t) * (1 - t);
    float k2 = 2 * t * (1 - t);
    float k3 = t * t;
    pos.x = ((k1 * p0.x) + (k2 * p1.x)) + (k3 * p2.x);
    pos.y = ((k1 * p0.y) + (k2 * p1.y)) + (k3 * p2.y);
    return pos;
  }
  public virtual float getSpeed (float t) {
    tan.x = A.x + (t * B.x);
    tan.y = A.y + (t * B.y);
    // Length of the derivative 2(A + tB).
    return 2 * tan.magnitude;
  }
  public virtual Vector2 getNor (float t) {
    nor.x = A.y + (t * B.y);
    nor.y = -(A.x + (t * B.x));
    nor.Normalize();
    return nor;
  }
}
