/*
 * Checks the edge rules of OverlapTester's point tests: a circle leaves out its rim, while a
 * rectangle takes in its border.
 */
using UnityEngine;
using Xunit;

public class OverlapTesterTests
{
	[Fact]
	public void pointInCircleIsStrictlyInside()
	{
		// With centre (1, 1) and the edge point (3, 1), the radius is 2, so (2, 2) lies about 1.41
		// away and (4, 1) lies 3 away.
		Circle circle = new Circle(2f, new Vector2(1, 1));
		Assert.True(OverlapTester.pointInCircle(circle, new Vector2(2, 2)));
		Assert.False(OverlapTester.pointInCircle(circle, new Vector2(4, 1)));
		// A point on the edge is outside.
		Assert.False(OverlapTester.pointInCircle(circle, new Vector2(3, 1)));
	}

	[Fact]
	public void pointInRectangleIncludesItsEdges()
	{
		// halfSize (2, 1) at (5, 5) spans (3, 4) to (7, 6).
		Rectangle rectangle = new Rectangle(2f, 1f, new Vector2(5, 5));
		Assert.True(OverlapTester.pointInRectangle(rectangle, new Vector2(6, 5.5f)));
		Assert.False(OverlapTester.pointInRectangle(rectangle, new Vector2(8, 5)));
		// This point is 0.1 below the bottom edge at y 4.
		Assert.False(OverlapTester.pointInRectangle(rectangle, new Vector2(5, 3.9f)));
		Assert.True(OverlapTester.pointInRectangle(rectangle, new Vector2(3, 4)));
		Assert.True(OverlapTester.pointInRectangle(rectangle, new Vector2(7, 6)));
	}
}
