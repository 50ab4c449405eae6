/*
 * Groups the menu and background objects used during a level; the help menu is held by name rather
 * than as an object.
 */
using System;
[Serializable]
public class LevelMenuData
{
	public UnityEngine.GameObject pauseMenu;
	public UnityEngine.GameObject exitMenu;
	public UnityEngine.GameObject looseMenu;
	public UnityEngine.GameObject finishLevelMenu;
	public UnityEngine.GameObject totalUpgradeMenu;
	public string helpMenu;
	public UnityEngine.GameObject upgradeBackground;
}
