// Part of host/, the stand-in for Unity's scene files: the upgrade shop of scene 2
// (levelMenuData.totalUpgradeMenu over levelMenuData.upgradeBackground), blank placeholder art.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ShopMenus
{
	/// <summary>The shop's prefabs into data and the pool's list; number makes a pooled NumberInfo child.</summary>
	public static void build(LevelMenuData data, List<GameObject> prefabs, Func<GameObject, string, float, NumberInfo> number)
	{
		data.totalUpgradeMenu = Build.prefab("TotalUpgradeMenu");
		Build.add<TotalUpgradeMenu>(data.totalUpgradeMenu, m =>
		{
			m.areas = new LocalAreaInfo[0];
			m.helpScreenObjects = new GameObject[0];
			m.objectsToStretch = new Transform[0];
		});
		data.upgradeBackground = Build.prefab("UpgradeBackground");
		Build.add<InfoComponent>(data.upgradeBackground);
		prefabs.AddRange(new[] { data.totalUpgradeMenu, data.upgradeBackground });
	}
}
