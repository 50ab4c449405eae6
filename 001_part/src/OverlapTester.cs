/*
 * Static point-in-shape tests for circles and axis-aligned rectangles.
 */
using UnityEngine;

public class OverlapTester {
	public OverlapTester () 
	{
		
	}

	public static bool pointInCircle(Circle c, Vector2 p)
	{
		// Compares squared distances to skip a square root; points exactly on the rim count as
		// outside.
		return (c.position - p).sqrMagnitude < c.radius*c.radius;

	}

	public static bool pointInRectangle(Rectangle r, Vector2 p)
	{
		Vector2 lowerLeft = r.getLowerLeft(), upperRight = r.getUpperRight();
		return lowerLeft.x <= p.x && upperRight.x >= p.x && lowerLeft.y <= p.y && upperRight.y >= p.y;
	
	}

}
