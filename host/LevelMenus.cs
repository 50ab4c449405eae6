// Part of host/, the stand-in for Unity's scene files: the level's menus (levelMenuData of scene
// 2), blank placeholder art. Each menu holds its LocalAreaInfo areas in the order its
// processInput reads them, inside the camera's view (x -15..15, y -20..20), and the children its
// reset switches and fills. The paused menus' help toggle is their `help` object, which
// PausedLevelMenuInfo puts where the level's help button is (RIGHT_TOP -5.5,-2: 9.5,18), and it
// shows their help screen; the help menu (registered in Resources under levelMenuData.helpMenu)
// closes there too, and its markers go onto the level's controls. Help screens and markers are
// texts (a GUIText that FontSizeUpdater fits), so that `show` lists them while they are shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LevelMenus
{
	public const string HELP_MENU = "Menus/HelpMenu";

	static readonly List<NumberInfo> numbers = new List<NumberInfo>();

	static LocalAreaInfo button(GameObject menu, string name, float x, float y)
	{
		return Build.area(menu, name, x, y, 10, 3);
	}

	/// <summary>
	/// A menu prefab with the buttons of its processInput (a name and a place each: x, y); a
	/// paused menu's help toggle comes last, on its `help` object, with an inactive help screen.
	/// </summary>
	static GameObject menu<T>(string name, Action<T, GameObject> set, params object[] buttons) where T : MenuInfo
	{
		GameObject go = Build.prefab(name);
		List<LocalAreaInfo> areas = new List<LocalAreaInfo>();
		for (int i = 0; i < buttons.Length; i += 3)
			areas.Add(button(go, (string)buttons[i], Convert.ToSingle(buttons[i + 1]), Convert.ToSingle(buttons[i + 2])));
		Build.add<T>(go, m =>
		{
			if (m is PausedLevelMenuInfo p)
			{
				LocalAreaInfo help = Build.area(go, "Help", 0, 0, 3, 3);
				p.help = help.gameObject;
				areas.Add(help);
				GameObject screen = Build.text(go, "HelpScreen");
				screen.SetActive(false);
				m.helpScreenObjects = new[] { screen };
			}
			m.areas = areas.ToArray();
			set?.Invoke(m, go);
		});
		return go;
	}

	static NumberInfo number(GameObject parent, string name, float x, float y, DimensionInfo[] digits)
	{
		NumberInfo n = Build.add<NumberInfo>(Build.child(parent, name, x, y), i =>
		{
			i.numbers = digits;
			i.space = 0.1f;
		});
		numbers.Add(n);
		return n;
	}

	/// <summary>The world's name over the level number (one shown, by the level's world).</summary>
	static GameObject[] worldTexts(GameObject parent)
	{
		return Array.ConvertAll(new[] { 1, 2, 3, 4 }, w => Build.child(parent, "World" + w + "Text", 0, 15));
	}

	/// <summary>The line that blinks under the upgrade button (area 2) while an upgrade can be bought.</summary>
	static GameObject upgradeLine(MenuInfo menu)
	{
		return Build.child(menu.areas[2].gameObject, "UpgradeLine", 0, -1.5f);
	}

	/// <summary>The menus, in the pool's list; the help menu in Resources.</summary>
	public static LevelMenuData build(List<GameObject> prefabs, DimensionInfo[] digits)
	{
		numbers.Clear();
		LevelMenuData data = new LevelMenuData
		{
			pauseMenu = menu<PauseMenu>("PauseMenu", (m, go) =>
			{
				m.musicOff = Build.child(m.areas[2].gameObject, "MusicOff");
				m.effectsOff = Build.child(m.areas[3].gameObject, "EffectsOff");
			}, "Continue", 0, 6, "MainMenu", 0, 2, "Music", 0, -2, "Effects", 0, -6),
			exitMenu = menu<ExitMenu>("ExitMenu", null, "Continue", -6, 0, "Quit", 6, 0),
			looseMenu = menu<LooseMenu>("LooseMenu", (m, go) =>
			{
				m.upgradeLine = upgradeLine(m);
				m.levelNumberInfo = number(go, "Level", 0, 12, digits);
				m.worldTexts = worldTexts(go);
			}, "Restart", 0, 6, "MainMenu", 0, 2, "Upgrade", 0, -2),
			finishLevelMenu = menu<FinishLevelMenu>("FinishLevelMenu", (m, go) =>
			{
				m.upgradeLine = upgradeLine(m);
				m.levelNumberInfo = number(go, "Level", 0, 12, digits);
				m.levelUpgradePointsNumberInfo = number(go, "LevelPoints", 2, -6, digits);
				m.previousBestUpgradePointsNumberInfo = number(go, "PreviousBest", 2, -9, digits);
				m.newUpgradePointsNumberInfo = number(go, "NewPoints", 2, -12, digits);
				m.totalUpgradePointsNumberInfo = number(go, "TotalPoints", 2, -15, digits);
				m.worldTexts = worldTexts(go);
			}, "Next", 0, 7, "MainMenu", 0, 3, "Upgrade", 0, -1),
			helpMenu = HELP_MENU
		};
		ShopMenus.build(data, prefabs, (parent, name, y) => number(parent, name, 0, y, digits));
		prefabs.AddRange(new[] { data.pauseMenu, data.exitMenu, data.looseMenu, data.finishLevelMenu });

		// Area 0, continue, is the menu's help object on the level's help button; the markers
		// point at the pause button, the life and energy bar, the fighter stands and the weapons.
		Resources.register(HELP_MENU, menu<HelpMenu>("HelpMenu", (m, go) =>
		{
			m.pauseHelp = Build.text(go, "PauseHelp").transform;
			m.vitalsHelp = Build.text(go, "VitalsHelp").transform;
			m.fighter1Stand = Build.text(go, "Fighter1Stand").transform;
			m.fighter2Stand = Build.text(go, "Fighter2Stand").transform;
			m.fighter3Stand = Build.text(go, "Fighter3Stand").transform;
			m.fighter4Stand = Build.text(go, "Fighter4Stand").transform;
			m.weapon1Position = Build.text(go, "Weapon1Position").transform;
			m.weapon2Position = Build.text(go, "Weapon2Position").transform;
			m.weapon3Position = Build.text(go, "Weapon3Position").transform;
			m.weapon4Position = Build.text(go, "Weapon4Position").transform;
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
