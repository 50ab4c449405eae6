using System;
using UnityEngine;

// The 001_part library's example: a circle and a rectangle, a point inside and one outside each.
public static class Program
{
	public static void Main()
	{
		Circle circle = new Circle(2f, new Vector2(0, 0));
		Rectangle rectangle = new Rectangle(2f, 1f, new Vector2(5, 5));
		Console.WriteLine("point (1, 1) in circle: " + OverlapTester.pointInCircle(circle, new Vector2(1, 1)));
		Console.WriteLine("point (3, 0) in circle: " + OverlapTester.pointInCircle(circle, new Vector2(3, 0)));
		Console.WriteLine("point (6, 5.5) in rectangle: " + OverlapTester.pointInRectangle(rectangle, new Vector2(6, 5.5f)));
		Console.WriteLine("point (8, 5) in rectangle: " + OverlapTester.pointInRectangle(rectangle, new Vector2(8, 5)));
	}
}
