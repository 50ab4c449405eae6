/// <summary>
/// Which coordinates of a CubicBezierCurve an animation moves: points p1, p2, controls c1, c2, the
/// groups named together, or T, the offset of every element along the curve.
/// </summary>
public enum CurveProperty {P1X, P1Y, P2X, P2Y, C1X, C1Y, C2X, C2Y, P1C1X, P1C1Y, P2C2X, P2C2Y, P1C1C2X, P1C1C2Y, P2C1C2X, P2C1C2Y, T}
