/*
 * A plain serializable holder of upgrade point costs with no behaviour of its own. It has one
 * fighter unlock, three life steps, three energy steps, and laser and heat seeker unlocks. Each of
 * the four weapons (bullet, laser, heat seeker, special) then has two steps each of damage, load
 * time and count.
 */
using System;

/// <summary>
/// The upgrade point prices of one fighter in the upgrade shop.
/// </summary>
[Serializable]
public class UpgradeData
{
	public int fighterUnlock;
	public int lifeUpgrade1;
	public int lifeUpgrade2;
	public int lifeUpgrade3;
	public int energyUpgrade1;
	public int energyUpgrade2;
	public int energyUpgrade3;
	public int laserUnlock;
	public int heatSeekerUnlock;
	public int bulletDamageUpgrade1;
	public int bulletDamageUpgrade2;
	public int bulletLoadTimeUpgrade1;
	public int bulletLoadTimeUpgrade2;
	public int bulletCountUpgrade1;
	public int bulletCountUpgrade2;
	public int laserDamageUpgrade1;
	public int laserDamageUpgrade2;
	public int laserLoadTimeUpgrade1;
	public int laserLoadTimeUpgrade2;
	public int laserCountUpgrade1;
	public int laserCountUpgrade2;
	public int heatSeekerDamageUpgrade1;
	public int heatSeekerDamageUpgrade2;
	public int heatSeekerLoadTimeUpgrade1;
	public int heatSeekerLoadTimeUpgrade2;
	public int heatSeekerCountUpgrade1;
	public int heatSeekerCountUpgrade2;
	/// <summary>
	/// The special weapon has upgrade steps but no unlock field of its own, as the bullet has none.
	/// </summary>
	public int specialDamageUpgrade1;
	public int specialDamageUpgrade2;
	public int specialLoadTimeUpgrade1;
	public int specialLoadTimeUpgrade2;
	public int specialCountUpgrade1;
	public int specialCountUpgrade2;
}
