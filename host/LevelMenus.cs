// Part of host/, the stand-in for Unity's scene files: the level's menus (levelMenuData of scene
// 2) in their plainest form: each menu with its LocalAreaInfo areas in the order its
// processInput reads them, one under the other, and the children its reset looks up; the help
// menu is registered in Resources under levelMenuData.helpMenu.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LevelMenus
{
	public const string HELP_MENU = "Menus/HelpMenu";

	static readonly List<NumberInfo> numbers = new List<NumberInfo>();

	/// <summary>A menu prefab with count areas (3 apart from y 6 down) and no help screen.</summary>
	static GameObject menu<T>(string name, int count, Action<T, GameObject> set) where T : MenuInfo
	{
		GameObject go = Build.prefab(name);
		LocalAreaInfo[] areas = new LocalAreaInfo[count];
		for (int i = 0; i < count; i++)
			areas[i] = Build.area(go, "Area" + i, 0, 6 - 3 * i, 8, 2.5f);
		Build.add<T>(go, m =>
		{
			m.areas = areas;
			m.helpScreenObjects = new GameObject[0];
			m.objectsToStretch = new Transform[0];
			if (m is PausedLevelMenuInfo p)
				p.help = Build.child(go, "Help");
			set?.Invoke(m, go);
		});
		return go;
	}

	static NumberInfo number(GameObject parent, string name, float y, DimensionInfo[] digits)
	{
		NumberInfo n = Build.add<NumberInfo>(Build.child(parent, name, 0, y), i =>
		{
			i.numbers = digits;
			i.space = 0.1f;
		});
		numbers.Add(n);
		return n;
	}

	static GameObject[] worldTexts(GameObject parent)
	{
		return Array.ConvertAll(new[] { 1, 2, 3, 4 }, w => Build.child(parent, "World" + w + "Text"));
	}

	/// <summary>The menus, in the pool's list; the help menu in Resources.</summary>
	public static LevelMenuData build(List<GameObject> prefabs, DimensionInfo[] digits)
	{
		numbers.Clear();
		LevelMenuData data = new LevelMenuData
		{
			pauseMenu = menu<PauseMenu>("PauseMenu", 5, (m, go) =>
			{
				m.musicOff = Build.child(go, "MusicOff");
				m.effectsOff = Build.child(go, "EffectsOff");
			}),
			exitMenu = menu<ExitMenu>("ExitMenu", 2, null),
			looseMenu = menu<LooseMenu>("LooseMenu", 4, (m, go) =>
			{
				m.upgradeLine = Build.child(go, "UpgradeLine");
				m.levelNumberInfo = number(go, "Level", 9, digits);
				m.worldTexts = worldTexts(go);
			}),
			finishLevelMenu = menu<FinishLevelMenu>("FinishLevelMenu", 4, (m, go) =>
			{
				m.upgradeLine = Build.child(go, "UpgradeLine");
				m.levelNumberInfo = number(go, "Level", 9, digits);
				m.levelUpgradePointsNumberInfo = number(go, "LevelPoints", -6, digits);
				m.previousBestUpgradePointsNumberInfo = number(go, "PreviousBest", -7, digits);
				m.newUpgradePointsNumberInfo = number(go, "NewPoints", -8, digits);
				m.totalUpgradePointsNumberInfo = number(go, "TotalPoints", -9, digits);
				m.worldTexts = worldTexts(go);
			}),
			helpMenu = HELP_MENU
		};
		ShopMenus.build(data, prefabs, (parent, name, y) => number(parent, name, y, digits));
		prefabs.AddRange(new[] { data.pauseMenu, data.exitMenu, data.looseMenu, data.finishLevelMenu });

		Resources.register(HELP_MENU, menu<HelpMenu>("HelpMenu", 1, (m, go) =>
		{
			m.pauseHelp = Build.child(go, "PauseHelp").transform;
			m.vitalsHelp = Build.child(go, "VitalsHelp").transform;
			m.fighter1Stand = Build.child(go, "Fighter1Stand").transform;
			m.fighter2Stand = Build.child(go, "Fighter2Stand").transform;
			m.fighter3Stand = Build.child(go, "Fighter3Stand").transform;
			m.fighter4Stand = Build.child(go, "Fighter4Stand").transform;
			m.weapon1Position = Build.child(go, "Weapon1Position").transform;
			m.weapon2Position = Build.child(go, "Weapon2Position").transform;
			m.weapon3Position = Build.child(go, "Weapon3Position").transform;
			m.weapon4Position = Build.child(go, "Weapon4Position").transform;
			m.particleSystemsToAnimate = new ParticleSystem[0];
		}));
		return data;
	}

	/// <summary>
	/// The menus' numbers make their digits in the scene's pool (the pool sets it only on the
	/// objects it makes, not on their children).
	/// </summary>
	public static void setPool(PoolComponent pool)
	{
		foreach (NumberInfo n in numbers)
			n.poolComponent = pool;
	}
}
