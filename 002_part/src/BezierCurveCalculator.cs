/*
 * Evaluates one-dimensional quadratic and cubic Bezier polynomials and their derivatives, which
 * the curve classes apply once per axis. calculateCubicBezierLengthInfo samples a 2D cubic and
 * inverts its cumulative arc length. It then fits a 0-to-1 cubic easing whose two controls
 * approximate the curve parameter at each fraction of length. removeDuplicateTs sorts and merges
 * parameter values that adaptive halving appended to a shared array.
 */
using System;
using UnityEngine;
[Serializable]
public class BezierCurveCalculator {
  [NonSerialized]
  public const float MIN_T_RESOLUTION = 0.01f;
  public BezierCurveCalculator () {
  }
  // Quadratic Bezier curve equation
  public static float quadraticBezierPoint (float a, float b, float c, float t) {
    float s = 1 - t;
    return (a * s * s) + (2 * b * t * s) + (c * t * t);
  }
  public static float quadraticBezierTangent (float a, float b, float c, float t) {
    return 2 * (b - a + ((a - (2 * b) + c) * t));
  }
  // Cubic Bezier curve equation
  public static float cubicBezierPoint (float a, float b, float c, float d, float t) {
    float s = 1f - t;
    return (a * s * s * s) + (3 * b * s * s * t) + (3 * c * s * t * t) + (d * t * t * t);
  }
  public static float cubicBezierTangent (float a, float b, float c, float d, float t) {
    return (3 * t * t * (-a + (3 * b) - (3 * c) + d)) + (6 * t * (a - (2 * b) + c)) + (3 * (-a + b));
  }
  /// <summary>
  /// Returns {total length, c1, c2}. A cubic from 0 to 1 with controls c1 and c2 maps a fraction of
  /// arc length to the curve parameter.
  /// </summary>
  public static float[] calculateCubicBezierLengthInfo (Vector2 p1, Vector2 c1, Vector2 c2, Vector2 p2) {
    int numSamples = 1000;
    int numInterpSamples = 200;
    float[] y = new float[numSamples + 1];
    float[] x = new float[numSamples + 1];
    Vector2 pos = new Vector2();
    Vector2 pos2 = new Vector2();
    int i = 0;
    int j = 0;
    int k = 0;
    for (i = 0; i <= numSamples; i++) {
      // y holds the parameter of sample i and x its cumulative polyline length. x is later divided
      // by the total, so it runs from 0 to 1.
      y[i] = (i * 1f / numSamples);
      pos2.x = cubicBezierPoint(p1.x, c1.x, c2.x, p2.x, y[i]);
      pos2.y = cubicBezierPoint(p1.y, c1.y, c2.y, p2.y, y[i]);
      x[i] = i != 0 ? Vector2.Distance(pos2, pos) + x[i - 1] : 0;
      pos.Set(pos2.x, pos2.y);
    }
    float totalLength = x[numSamples];
    for (i = 0; i <= numSamples; i++)
      x[i] = x[i] / totalLength;
    float[] x2 = new float[numInterpSamples + 1];
    for (i = 0; i <= numInterpSamples; i++)
      x2[i] = i * 1f / numInterpSamples;
    float[] interpLengths = new float[numInterpSamples + 1];
    interpLengths[0] = 0;
    interpLengths[numInterpSamples] = 1;
    float t = 0;
    int index = 0;
    for (i = 1; i < numInterpSamples; i++) {
      t = x2[i];
      index = 0;
      // x[0] is 0 and x[numSamples] is 1, while t lies strictly between them. So index ends at
      // least at 1 with x[index-1] < t <= x[index], which keeps the division below nonzero.
      while (x[index] < t) {
        index++;
      }
      interpLengths[i] = (((y[index] - y[index - 1]) / (x[index] - x[index - 1])) * (t - x[index - 1])) + y[index - 1];
    }
    float[] samples = new float[numInterpSamples + 1];
    float minError = float.MaxValue;
    float error = 0;
    float bestC1 = -1;
    float bestC2 = -1;
    float step = 1 / ((float) (numInterpSamples));
    float c1Candidate = 0;
    float c2Candidate = 0;
    // Exhaustive grid over both controls, from 0 to about 1 in steps of 1/200, scoring each pair
    // by summed absolute error against interpLengths. Only a strictly lower error replaces the
    // best, so ties keep the earlier candidate.
    for (i = 0; i <= numInterpSamples; i++) {
      c2Candidate = 0;
      for (j = 0; j <= numInterpSamples; j++) {
        error = 0;
        for (k = 0; k <= numInterpSamples; k++) {
          samples[k] = cubicBezierPoint(0, c1Candidate, c2Candidate, 1f, x2[k]);
          error += Math.Abs(samples[k] - interpLengths[k]);
        }
        if (!(error >= minError)) {
          minError = error;
          bestC1 = c1Candidate;
          bestC2 = c2Candidate;
        }
        c2Candidate += step;
      }
      c1Candidate += step;
    }
    float[] result = new float[3];
    result[0] = totalLength;
    result[1] = bestC1;
    result[2] = bestC2;
    return result;
  }
  /// <summary>
  /// Only entries from initialSize onward are sorted and compacted. When two neighbours differ by
  /// less than MIN_T_RESOLUTION, the later one is kept and both are consumed, so a run of three
  /// close values keeps two. Example: 0, 0.5, 0.5, 1 becomes 0, 0.5, 1 with size 3.
  /// </summary>
  public static void removeDuplicateTs(FloatNonOrderedArray ta, int initialSize) {
    int current = ta.getSize();
    ta.sort(initialSize, current);
    float[] data = ta.getElementData();
    int newSize = initialSize;
    int removed = 0;
    int i = 0;
    for (i = initialSize; i < (current - 1); i++) {
      if (!(Math.Abs(data[i] - data[i + 1]) >= MIN_T_RESOLUTION)) {
        data[newSize++] = data[++i];
        removed++;
      } else {
        data[newSize++] = data[i];
      }
    }
    // Copies the final element, which the loop never reaches because it stops one short, unless
    // it was merged into the last pair.
    if (i < current)
      data[newSize++] = data[i];
    ta.setSize(current - removed);
  }
}
