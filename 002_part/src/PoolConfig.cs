using System;
using UnityEngine;

/// <summary>
/// One pooled prefab of PoolComponent. With manageZ the pool places each new object at a z of its
/// own: z itself when fixZ, else successive slots depth + 0.1 apart between minZ and maxZ.
/// </summary>
[Serializable]
public class PoolConfig
{
	public GameObject prefab;
	public int maxCachedObjects;
	public bool manageZ;
	public bool fixZ;
	public float z;
	public float minZ;
	public float maxZ;
	public float depth;
}
