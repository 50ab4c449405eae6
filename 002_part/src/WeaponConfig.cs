using System;
using UnityEngine;

/// <summary>
/// Where a shot starts, relative to its launcher, and the direction it flies.
/// </summary>
[Serializable]
public class WeaponConfig
{
	public Vector2 position;
	public Vector2 direction;
}
