/*
 * Extends a line with its two end points, and measures the distance from a point to the finite
 * segment instead of the infinite line.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
 

[Serializable]
public class Segment : Line
{
 
	public Vector2 p1;
	
	public Vector2 p2;
	
	public Segment(Vector2 _p1,Vector2 _p2)
	{
		p1 = _p1;
		p2 = _p2;
	}
	
	public virtual void  init()
	{
		// The constructor stores the points only; init must run before getY or getX give results
		// for this segment.
		base.calc(p1, p2);
	}
	
	public virtual bool  pointInsideSegment(Vector2 p)
	{
		// True when p lies strictly inside the circle that has p1p2 as its diameter, meaning the
		// angle at p is obtuse; this is not limited to points on the segment. The end points
		// themselves give false.
		return (Vector2Utils.distSquared(p, p1) + Vector2Utils.distSquared(p, p2) < Vector2Utils.distSquared(p1, p2));
	}
	
	public static float pointToSegSqEucDist(float pointX,
								  float pointY,
								  float startX, 
								  float startY,
								  float endX,
								  float endY)
	{
		
        float vx = endX - startX;
        float vy = endY - startY;
        float wx = pointX - endX;
        float wy = pointY - endY;
        float c1 = wx * vx + wy * vy;
            
        // The projection falls at or past the end point, so the end point is nearest.
        if (!(c1 < 0))
		{
			return wx * wx + wy * wy;
		}
		
		wx = (pointX - startX);
		wy = (pointY - startY);
        
		float c2 = wx * vx + wy * vy;
		
		// The projection falls at or before the start point, so the start point is nearest.
		if (!(c2 > 0))
		{
			return wx * wx + wy * wy;
		}
		var c3 = vx * vx + vy * vy;
             
		// Otherwise, Pythagoras gives |w|² - (w·v)²/|v|². Example: point (1,1) and segment
		// (0,0)-(2,0) give 2 - 1 = 1.
		var tt = c2 * c2 / c3;
		tt = wx * wx + wy * wy - tt;
		// Rounding can make the difference slightly negative, so it is clamped to 0.
		if (!(tt >= 0))
		{
			tt = 0;
		}
		return tt;	
	}
	
	public static float pointToSegEucDist(float pointX,
									  float pointY,
									  float startX,
									  float startY,
									  float endX,
									  float endY)
	{
		var sqDist = pointToSegSqEucDist(pointX, pointY, startX, startY, endX, endY);
		return Mathf.Sqrt(sqDist);
	}
}
