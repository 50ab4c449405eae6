/*
 * Splits a 4x4 transform matrix into scale, rotation and position, and can apply them to a
 * Transform.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
 
[Serializable]
public class MatrixUtils
{
    
	
	public static void  FromMatrix4x4(Transform transform,Matrix4x4 matrix)
	{
		// Writes scale, rotation and position; the Transform receives rotation and position in
		// world space but scale as local.
		transform.localScale = GetScale(matrix);
		transform.rotation = GetRotation(matrix);
		transform.position = GetPosition(matrix);
	}
	
	public static Quaternion GetRotation(Matrix4x4 matrix)
	{
		// w comes from the trace and needs 1 + m00 + m11 + m22 to be positive. x, y and z come
		// from differences of off-diagonal entries divided by 4w. Entries are used as they are, so
		// the upper 3x3 is taken to be a pure rotation.
		float w = (Mathf.Sqrt(1f + matrix.m00 + matrix.m11 + matrix.m22) / 2);
		float w4 = (4 * w);
		float x = (matrix.m21 - matrix.m12) / w4;
		float y = (matrix.m02 - matrix.m20) / w4;
		float z = (matrix.m10 - matrix.m01) / w4;
		
		return new Quaternion(x,y,z,w);
	}
	
	public static Vector3 GetPosition(Matrix4x4 matrix)
	{
		// Translation is read from the fourth column.
		float x = matrix.m03;
		float y = matrix.m13;
		float z = matrix.m23;
		
		return new Vector3(x,y,z);
	}
	
	public static Vector3 GetScale(Matrix4x4 m)
	{
		// Each axis scale is the length of one row of the upper 3x3.
		float x = Mathf.Sqrt(m.m00 * m.m00 + m.m01 * m.m01 + m.m02 * m.m02);
		float y = Mathf.Sqrt(m.m10 * m.m10 + m.m11 * m.m11 + m.m12 * m.m12);
		float z = Mathf.Sqrt(m.m20 * m.m20 + m.m21 * m.m21 + m.m22 * m.m22);
		
		return new Vector3(x, y, z);
	}
}
