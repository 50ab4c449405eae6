using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class Vector2Utils
{
    /// <summary>
    /// Distance between 2 points calculation with 4 parameters with square of distance
    /// </summary>
    /// <param name="p1x"> x coordinate of first point</param>
    /// <param name="p1y"> y coordinate of first point</param>
    /// <param name="p2x"> x coordinate of second point</param>
    /// <param name="p2y"> y coordinate of second point</param>
    public static  float pointToPointSqEucDist(float p1x,float p1y,float p2x,float p2y)
    {
        p2x -= p1x;
        p2y -= p1y;
        
        return (p2x * p2x) + (p2y * p2y);
    }
    /// <summary>
    /// Distance between 2 points with 4 parameters
    /// </summary>
    /// <param name="p1x"> x coordinate of first point </param>
    /// <param name="p1y"> y coordinate of first point </param>
    /// <param name="p2x"> x coordinate of second point </param>
    /// <param name="p2y"> y coordinate of second point </param>
    public static  float pointToPointEucDist(float p1x,float p1y,float p2x,float p2y)
    {
        p2x -= p1x;
        p2y -= p1y;
        
        return Mathf.Sqrt((p2x * p2x) + (p2y * p2y));
    }
    /// <summary>
    /// Squared distance between 2 points with 2 parameters - Vectors
    /// </summary>
    /// <param name="v1"> first point </param>
    /// <param name="v2"> second point </param>
	public static float distSquared(Vector2 v1, Vector2 v2) 
	{
		var dx = v1.x - v2.x;
		var dy = v1.y - v2.y;
		return dx * dx + dy * dy;
	}
}
