using System;
using UnityEngine;

/// <summary>
/// Level tables: each fighter's life and the shared energy per profile level, the score display,
/// the touch offset and each fighter's upgrade prices.
/// </summary>
[Serializable]
public class GameData
{
	public int[] volLifeLevels;
	public int[] avexLifeLevels;
	public int[] sikornLifeLevels;
	public int[] destroyerLifeLevels;
	public int[] energyLevels;
	public float fingerOffset;
	public NumberInfo score;
	public ControlPosition scorePosition;
	public UpgradeData volUpgradeData;
	public UpgradeData avexUpgradeData;
	public UpgradeData sikornUpgradeData;
	public UpgradeData destroyerUpgradeData;
}
