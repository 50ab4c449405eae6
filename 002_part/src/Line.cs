/*
 * Models a straight line as y = a*x + b, and measures the distance from a point to the infinite
 * line through two points.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
 

[Serializable]
public class Line
{
	public float a;
	
	public float b;
	
	
	public Line()
	{
	}
	
	public Line(float a,float b)
	{
		this.a = a;this.b = b;
	}
	
    // here we calculate line
	public virtual void  calc(Vector2 p1,Vector2 p2)
	{
		// Example: p1 (0,1) and p2 (2,5) give a = 2 and b = 1.
		a = (p2.y - p1.y) / (p2.x - p1.x);
		b = p1.y - (p1.x * a);
	}
    
	public virtual float getY(float x)
	{
		return a * x + b;
	}
	
	public virtual float getX(float y)
	{
		// Inverse of getY; it is meaningful only when a is non-zero.
		return (y - b) / a;
	}
	
	public static float pointToLineSqEucDist(float pointX,
										float pointY,
										float startX,
										float startY,
										float endX,
										float endY)
	{
		
		// Moves the start point to the origin, so the end becomes a direction vector.
		pointX -= startX;
		pointY -= startY;
		endX -= startX;
		endY -= startY;
		
		// The cross product divided by the length gives the perpendicular distance; this value is
		// squared. Example: point (0,2) and line (0,0)-(4,0) give dist = -8, res = 16 and tt = 4,
		// so the distance is 2.
		float dist = pointX * endY - pointY * endX;
		float res = endX * endX + endY * endY;
		float tt = dist * dist / res;
		
		// A zero-length line gives 0 / 0 = NaN: the distance is then to its single point.
		if (float.IsNaN(tt))
		{
			tt = pointX * pointX + pointY * pointY;
		}
		else
			if (float.IsInfinity(tt))
		{
			// A result that overflows to infinity, as with a near-zero length, falls back to the
			// distance from the start point in the same way.
			tt = pointX * pointX + pointY * pointY;
		}
		return tt;
	}
	
	public static float pointToLineEucDist(float pointX,
									   float pointY,
									   float startX, 
									   float startY,
									   float endX,
									   float endY)
	{
		var sqDist = pointToLineSqEucDist(pointX, pointY, startX, startY, endX, endY);
		return Mathf.Sqrt(sqDist);
	}

}
