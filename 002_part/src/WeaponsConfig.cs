/*
 * A plain serializable holder of prefab references and ControlPosition screen places, with no
 * behaviour of its own. Most fields come in fours: one stand per fighter, four fighter stand
 * places, four weapon stands per fighter and four weapon places. The rest are the colour stands,
 * the power-up prefabs, the flare settings and the HUD buttons with their places.
 */
using System;
using UnityEngine;

/// <summary>
/// The level's HUD: fighter, weapon, colour and power-up stand prefabs with their screen places,
/// the power-up prefabs and the flare pattern.
/// </summary>
[Serializable]
public class WeaponsConfig
{
	public GameObject volStand;
	public GameObject avexStand;
	public GameObject sikornStand;
	public GameObject destroyerStand;
	public ControlPosition fighter1Stand;
	public ControlPosition fighter2Stand;
	public ControlPosition fighter3Stand;
	public ControlPosition fighter4Stand;

	/// <summary>
	/// Sixteen weapon stand prefabs, four per fighter, each group in the order bullet, laser, heat
	/// seeker, special.
	/// </summary>
	public GameObject volBulletStand;
	public GameObject volLaserStand;
	public GameObject volHeatSeekerStand;
	public GameObject volSpecialStand;
	public GameObject avexBulletStand;
	public GameObject avexLaserStand;
	public GameObject avexHeatSeekerStand;
	public GameObject avexSpecialStand;
	public GameObject sikornBulletStand;
	public GameObject sikornLaserStand;
	public GameObject sikornHeatSeekerStand;
	public GameObject sikornSpecialStand;
	public GameObject destroyerBulletStand;
	public GameObject destroyerLaserStand;
	public GameObject destroyerHeatSeekerStand;
	public GameObject destroyerSpecialStand;
	public ControlPosition weapon1Position;
	public ControlPosition weapon2Position;
	public ControlPosition weapon3Position;
	public ControlPosition weapon4Position;

	public GameObject redStand;
	public GameObject greenStand;
	public GameObject greyStand;

	/// <summary>
	/// Bomb and flare have a prefab and a stand, plasma balls and rocket rain a launcher and a
	/// stand, and energy and life only a stand.
	/// </summary>
	public GameObject bomb;
	public GameObject bombStand;
	public GameObject energyStand;
	public GameObject lifeStand;
	public GameObject flare;
	public GameObject flaresStand;
	public GameObject plasmaBallsLauncher;
	public GameObject plasmaBallsStand;
	public GameObject rocketRainLauncher;
	public GameObject rocketRainStand;
	/// <summary>
	/// An array, so the scene data, not this class, sets how many power-up stand places there are.
	/// </summary>
	public ControlPosition[] powerupsStandPosition;
	public Vector2[] flareDirections1;
	public Vector2[] flareDirections2;
	public float flareWaitTime;

	public GameObject helpButton;
	public ControlPosition helpButtonPosition;
	public GameObject pauseButton;
	public ControlPosition pauseButtonPosition;
	public GameObject lifeAndEnergyBar;
	public ControlPosition lifeAndEnergyBarPosition;
}
