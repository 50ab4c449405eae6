// Part of host/, the stand-in for Unity's scene files: the upgrade shop of scene 2
// (levelMenuData.totalUpgradeMenu over levelMenuData.upgradeBackground) and the sub-menus it
// makes, blank placeholder art. TotalUpgradeMenu stacks its panels in slots 10 apart (y 15, 5,
// -5, -15); when a weapon or vitals upgrade is open, the header, fighters and weapons panels sit
// in the top slot together. So each panel keeps its buttons on its own row: header y +3
// (back, help, exit; points), fighters 0, weapons -3, others 0; their areas are in the order
// their processInput reads them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ShopMenus
{
	static Func<GameObject, string, float, NumberInfo> number;

	/// <summary>The shop's prefabs into data and the pool's list; number makes a pooled NumberInfo child.</summary>
	public static void build(LevelMenuData data, List<GameObject> prefabs, Func<GameObject, string, float, NumberInfo> number)
	{
		ShopMenus.number = number;
		GameObject[] panels = null;
		data.totalUpgradeMenu = menu<TotalUpgradeMenu>("TotalUpgradeMenu", 3, new[] { "Back", "Exit", "Help" }, new[] { -11f, 11, 5 }, (m, go) =>
		{
			m.backButton = m.areas[0].gameObject;
			m.numberInfo = at(number(go, "Points", 3), -3);
			panels = new[] { m.fightersMenuGO = fighters(), m.volWeaponsMenuGO = weapons("VolWeaponsMenu"),
				m.avexWeaponsMenuGO = weapons("AvexWeaponsMenu"), m.sikornWeaponsMenuGO = weapons("SikornWeaponsMenu"),
				m.destroyerWeaponsMenuGO = weapons("DestroyerWeaponsMenu"), m.spacecraftLockedMenuGO = locked("SpacecraftLockedMenu"),
				m.weaponLockedMenuGO = locked("WeaponLockedMenu"), m.sellMenuGO = sell(), m.lifeMenuGO = upgrade("LifeMenu"),
				m.energyMenuGO = upgrade("EnergyMenu"), m.warheadMenuGO = upgrade("WarheadMenu"),
				m.loadBoosterMenuGO = upgrade("LoadBoosterMenu"), m.propellantMenuGO = upgrade("PropellantMenu") };
		});
		data.upgradeBackground = Build.prefab("UpgradeBackground");
		Build.add<InfoComponent>(data.upgradeBackground);
		prefabs.AddRange(panels);
		prefabs.AddRange(new[] { data.totalUpgradeMenu, data.upgradeBackground });
	}

	/// <summary>A shop panel with its areas (names, x) on the row y, a help screen (a text) and set's parts.</summary>
	static GameObject menu<T>(string name, float y, string[] names, float[] x, Action<T, GameObject> set) where T : LevelMenuInfo
	{
		GameObject go = Build.prefab(name);
		LocalAreaInfo[] areas = new LocalAreaInfo[names.Length];
		for (int i = 0; i < areas.Length; i++)
			areas[i] = Build.area(go, names[i], x[i], y, 5, 1.8f);
		GameObject help = Build.text(go, "HelpScreen");
		Build.add<T>(go, m =>
		{
			m.areas = areas;
			m.helpScreenObjects = new[] { help };
			set?.Invoke(m, go);
		});
		return go;
	}

	static NumberInfo at(NumberInfo n, float x)
	{
		n.transform.localPosition = new Vector3(x, n.transform.localPosition.y, 0);
		return n;
	}

	/// <summary>Blank children, one a name.</summary>
	static GameObject[] children(GameObject parent, params string[] names)
	{
		return Array.ConvertAll(names, n => Build.child(parent, n));
	}

	static GameObject[] leds(GameObject parent, string kind, int count, float y)
	{
		GameObject[] leds = new GameObject[count];
		for (int i = 0; i < count; i++)
			leds[i] = Build.child(parent, "Led" + (i + 1) + kind, 2 * i - count + 1, y);
		return leds;
	}

	/// <summary>Vol, Avex, Sikorn, Destroyer (areas 0-3), a led each.</summary>
	static GameObject fighters()
	{
		return menu<FightersMenu>("FightersMenu", 1, new[] { "Vol", "Avex", "Sikorn", "Destroyer" }, new[] { -10.5f, -3.5f, 3.5f, 10.5f }, (m, go) =>
		{
			m.offLeds = leds(go, "Off", 4, 2);
			m.onLeds = leds(go, "On", 4, 2);
		});
	}

	/// <summary>Bullet, laser, heat seeker, special, vitals (areas 0-4), a led each.</summary>
	static GameObject weapons(string name)
	{
		return menu<GeneralWeaponsMenu>(name, -1, new[] { "Bullet", "Laser", "HeatSeeker", "Special", "Vitals" }, new[] { -12f, -6, 0, 6, 12 }, (m, go) =>
		{
			m.offLeds = leds(go, "Off", 5, 0);
			m.onLeds = leds(go, "On", 5, 0);
		});
	}

	/// <summary>Unlock (area 0), its price, enabled and disabled looks.</summary>
	static GameObject locked(string name)
	{
		return menu<LockedMenu>(name, 0, new[] { "Unlock" }, new[] { 0f }, (m, go) =>
		{
			m.numberInfo = number(go, "Price", -2);
			m.unlockEnabled = Build.child(go, "UnlockEnabled");
			m.unlockDisabled = Build.child(go, "UnlockDisabled");
		});
	}

	/// <summary>
	/// Eleven items (areas 0-10, in SellMenu.processInput's order), each an area with its price; init
	/// shows the fighter's items at the x of onePosition, twoPositions or threePositions.
	/// </summary>
	static GameObject sell()
	{
		string[] items = { "VolLz", "VolHs", "AvexLz", "AvexHs", "Avex", "SikornLz", "SikornHs", "Sikorn", "DestroyerLz", "DestroyerHs", "Destroyer" };
		return menu<SellMenu>("SellMenu", -3, items, new float[items.Length], (m, go) =>
		{
			GameObject[] o = Array.ConvertAll(m.areas, a => a.gameObject);
			NumberInfo[] n = Array.ConvertAll(o, item => number(item, "Price", -2));
			m.volLz = o[0]; m.volHs = o[1]; m.avexLz = o[2]; m.avexHs = o[3]; m.avex = o[4]; m.sikornLz = o[5];
			m.sikornHs = o[6]; m.sikorn = o[7]; m.destroyerLz = o[8]; m.destroyerHs = o[9]; m.destroyer = o[10];
			m.volLzNumber = n[0]; m.volHsNumber = n[1]; m.avexLzNumber = n[2]; m.avexHsNumber = n[3]; m.avexNumber = n[4];
			m.sikornLzNumber = n[5]; m.sikornHsNumber = n[6]; m.sikornNumber = n[7]; m.destroyerLzNumber = n[8];
			m.destroyerHsNumber = n[9]; m.destroyerNumber = n[10];
			m.onePosition = new[] { 0f };
			m.twoPositions = new[] { -5f, 5 };
			m.threePositions = new[] { -9f, 0, 9 };
		});
	}

	/// <summary>
	/// Upgrade (area 0) with its price, sell (area 1) with what it gives back, three level leds, the
	/// fighter's icon (vitals) or the fighter's weapon icon (weapon parts).
	/// </summary>
	static GameObject upgrade(string name)
	{
		return menu<UpgradeMenu>(name, 0, new[] { "Upgrade", "Sell" }, new[] { -6f, 6 }, (m, go) =>
		{
			m.numberInfo = at(number(go, "Price", -2), -6);
			m.sellNumber = at(number(go, "SellPrice", -2), 6);
			m.offLeds = leds(go, "Off", 3, 3);
			m.onLeds = leds(go, "On", 3, 3);
			GameObject[] o = children(go, "UnlockEnabled", "UnlockDisabled", "SellEnabled", "SellDisabled", "Vol", "Avex", "Sikorn", "Destroyer",
				"AvexBullet", "AvexHeatSeeker", "AvexLaser", "AvexSpecial", "DestroyerBullet", "DestroyerHeatSeeker", "DestroyerLaser", "DestroyerSpecial",
				"SikornBullet", "SikornHeatSeeker", "SikornLaser", "SikornSpecial", "VolBullet", "VolHeatSeeker", "VolLaser", "VolSpecial");
			m.unlockEnabled = o[0]; m.unlockDisabled = o[1]; m.sellEnabled = o[2]; m.sellDisabled = o[3];
			m.vol = o[4]; m.avex = o[5]; m.sikorn = o[6]; m.destroyer = o[7];
			m.avexBullet = o[8]; m.avexHeatSeeker = o[9]; m.avexLaser = o[10]; m.avexSpecial = o[11];
			m.destroyerBullet = o[12]; m.destroyerHeatSeeker = o[13]; m.destroyerLaser = o[14]; m.destroyerSpecial = o[15];
			m.sikornBullet = o[16]; m.sikornHeatSeeker = o[17]; m.sikornLaser = o[18]; m.sikornSpecial = o[19];
			m.volBullet = o[20]; m.volHeatSeeker = o[21]; m.volLaser = o[22]; m.volSpecial = o[23];
		});
	}
}
