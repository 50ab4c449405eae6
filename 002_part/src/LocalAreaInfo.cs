/*
 * Tests whether a world point lies inside a circle or rectangle centred on this object's position
 * plus an offset. Boundary points count as inside. Any other area type gives false.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class LocalAreaInfo : MonoBehaviour
{
	public AreaType type;
	
	public Vector2 offset;
	
	public float radius;
	
	public float width;
	
	public float height;
	
	private Vector2 temp;
	
	private Vector2 temp2;
	
	public virtual bool  pointInArea(float x,float y)
	{
		switch (type)
		{
			case AreaType.CIRCLE:
				temp.x = x - (transform.position.x + offset.x);
				temp.y = y - (transform.position.y + offset.y);
				
				// Compares squared lengths, so no square root is needed; a point exactly on the
				// rim counts as inside.
				return !(temp.sqrMagnitude > radius * radius);
			case AreaType.RECTANGLE:
				// temp and temp2 become the rectangle's lower-left and upper-right corners.
				// Example: a centre at (1,0), width 4 and height 2 accept x from -1 to 3 and y
				// from -1 to 1.
				temp.x = transform.position.x + offset.x - (width / 2f);
				temp.y = transform.position.y + offset.y - (height / 2f);
				temp2.x = transform.position.x + offset.x + (width / 2f);
				temp2.y = transform.position.y + offset.y + (height / 2f);
				
				if (!(temp.x > x))
				{
					if (!(temp2.x < x))
					{
						if (!(temp.y > y))
						{
							return !(temp2.y < y);
						}
					}
				}
				return false;
		}
		
		return false;
	}
}
