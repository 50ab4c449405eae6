/*
 * Base for shapes: a centre position and an integer type tag.
 */
using UnityEngine;

public class Shape {

	public int type;
	public static int CIRCLE = 1;
	public static int RECTANGLE = 2;

	public Vector2 	position;

	protected Shape()
	{
	}
}
