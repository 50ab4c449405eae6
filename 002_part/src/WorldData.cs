using System;

/// <summary>
/// Resources paths of a world's background prefab and music prefab, and the most upgrade points
/// each of its levels can give.
/// </summary>
[Serializable]
public class WorldData
{
	public string background;
	public string music;
	public int[] wavesUpgradePoints;
}
