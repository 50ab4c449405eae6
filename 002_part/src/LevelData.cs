using System;

/// <summary>
/// The level being played: world and level are 1-based.
/// </summary>
[Serializable]
public class LevelData
{
	public int world;
	public int level;
	public int levelUpgradePoints;
	public int previousBestUpgradePoints;
	public bool lite;
}
