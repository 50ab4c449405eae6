/*
 * Axis-aligned rectangle stored as centre plus half extents; its corners are position minus and
 * plus halfSize.
 */
using UnityEngine;

public class Rectangle : Shape {

	public Vector2 halfSize;
	public Rectangle() 
	{
		type = RECTANGLE;
	}

	public Rectangle(float halfWidth, float halfHeight, Vector2 _position)
	{
		type = RECTANGLE;
		halfSize.Set(halfWidth, halfHeight);
		position = _position;
	}

	public Vector2 getLowerLeft()
	{
		return position - halfSize;
	}

	public Vector2 getUpperRight()
	{
		return position + halfSize;
	}
		
}
