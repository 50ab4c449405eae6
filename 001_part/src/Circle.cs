/*
 * A circle stored as a centre position and radius, tagged CIRCLE.
 */
using UnityEngine;

public class Circle : Shape {

	public float radius;
	public Circle()
	{
		type = CIRCLE;
	}
	public Circle(float _radius, Vector2 _position)
	{
		type = CIRCLE;
		radius = _radius;
		position = _position;
	}
}
