/*
 * Checks ProfileData's shop, level-end and save rules, with each test on its own temp prefs file
 * that Dispose deletes. Most checks go through changed, which lists the public fields that differ
 * between two profiles. That shows each operation touches only the points and the one field named
 * for it, and that undoing it restores the profile exactly. Field names are built from the three
 * arrays, which are indexed by the enums' integer values, so their order must match FighterType,
 * ActiveWeapon and UpgradeType. A new profile starts with 100 upgrade points, and every worked sum
 * here begins from that.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The profile rules the upgrade shop and the end of a level rest on.
/// </summary>
[Collection("Engine")]
public class ProfileDataTests : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	public ProfileDataTests()
	{
		Engine.reset();
		PlayerPrefs.setFile(prefs);
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	static readonly string[] fighters = { "vol", "avex", "sikorn", "destroyer" };
	static readonly string[] weapons = { "Bullet", "Laser", "HeatSeeker", "Special" };
	static readonly string[] types = { "Damage", "LoadTime", "Count" };

	static object field(ProfileData p, string name)
	{
		return typeof(ProfileData).GetField(name).GetValue(p);
	}

	/// <summary>
	/// The names of the public fields whose values differ.
	/// </summary>
	static string changed(ProfileData a, ProfileData b)
	{
		string names = "";
		foreach (FieldInfo f in typeof(ProfileData).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object x = f.GetValue(a), y = f.GetValue(b);
			// Arrays are compared element by element because Equals on two arrays compares
			// references and would call two equal copies different.
			bool same = x is int[] xs ? xs.SequenceEqual((int[])y) : Equals(x, y);
			if (!same)
				names += f.Name + " ";
		}
		// Names come in the order GetFields gives them. Expected strings such as upgradePoints
		// followed by a level name assume upgradePoints is listed first.
		return names.Trim();
	}

	[Fact]
	public void upgradeAndSellMoveTheirOwnLevelOneStepAndThePoints()
	{
		// Covers all 4 × 4 × 3 = 48 combinations of fighter, weapon and upgrade type, each on
		// fresh profiles.
		for (int f = 0; f < 4; f++)
			for (int w = 0; w < 4; w++)
				for (int t = 0; t < 3; t++)
				{
					ProfileData start = new ProfileData(), p = new ProfileData();
					string level = fighters[f] + weapons[w] + types[t] + "Level";
					p.upgradeWeapon((FighterType)f, (ActiveWeapon)w, (UpgradeType)t, 30);
					Assert.Equal("upgradePoints " + level, changed(start, p));
					Assert.Equal(WeaponLevel.UPGRADE_1, field(p, level));
					// 100 - 30 = 70.
					Assert.Equal(70, p.upgradePoints);
					p.sellWeapon((FighterType)f, (ActiveWeapon)w, (UpgradeType)t, 30);
					Assert.Equal("", changed(start, p));
				}

		ProfileData q = new ProfileData();
		// The top level holds, and a sale at the base level holds too, while points still move.
		for (int i = 0; i < 3; i++)
			q.upgradeWeapon(FighterType.Avex241, ActiveWeapon.LASER, UpgradeType.COUNT, 10);
		// Three upgrades at 10 each leave 100 - 30 = 70, even though the level stops at UPGRADE_2.
		Assert.Equal(WeaponLevel.UPGRADE_2, q.avexLaserCountLevel);
		Assert.Equal(70, q.upgradePoints);
		for (int i = 0; i < 3; i++)
			q.sellWeapon(FighterType.Avex241, ActiveWeapon.LASER, UpgradeType.COUNT, 10);
		Assert.Equal(WeaponLevel.STANDARD, q.avexLaserCountLevel);
		// Three refunds of 10 bring the points back to 100, even though the level stops at
		// STANDARD.
		Assert.Equal(100, q.upgradePoints);
	}

	[Fact]
	public void vitalsUpgradesCountUpAndDownPerFighter()
	{
		for (int f = 0; f < 4; f++)
			foreach (UpgradeType type in new[] { UpgradeType.LIFE, UpgradeType.ENERGY })
			{
				ProfileData start = new ProfileData(), p = new ProfileData();
				string level = fighters[f] + (type == UpgradeType.LIFE ? "LifeLevel" : "EnergyLevel");
				// BULLET is passed, yet changed shows no bullet field moving, only the fighter's
				// life or energy counter.
				p.upgradeWeapon((FighterType)f, ActiveWeapon.BULLET, type, 40);
				p.upgradeWeapon((FighterType)f, ActiveWeapon.BULLET, type, 40);
				Assert.Equal("upgradePoints " + level, changed(start, p));
				Assert.Equal(2, field(p, level));
				// Two upgrades at 40 leave 100 - 80 = 20; selling one refunds 40, giving 60 and
				// level 1.
				Assert.Equal(20, p.upgradePoints);
				p.sellWeapon((FighterType)f, ActiveWeapon.BULLET, type, 40);
				Assert.Equal(1, field(p, level));
				Assert.Equal(60, p.upgradePoints);
			}
	}

	[Fact]
	public void lockingAFighterOrWeaponRefundsAndWipesItsUpgrades()
	{
		// The loop starts at 1, so the first fighter in the list is never unlocked or locked here.
		for (int f = 1; f < 4; f++)
		{
			ProfileData start = new ProfileData(), p = new ProfileData();
			start.upgradePoints = p.upgradePoints = 1000;
			p.unlockFighter((FighterType)f, 300);
			Assert.Equal("upgradePoints " + fighters[f] + "State", changed(start, p));
			Assert.Equal(WeaponState.UNLOCKED, field(p, fighters[f] + "State"));
			p.unlockWeapon((FighterType)f, ActiveWeapon.LASER, 100);
			p.upgradeWeapon((FighterType)f, ActiveWeapon.LASER, UpgradeType.WARHEAD, 100);
			p.upgradeWeapon((FighterType)f, ActiveWeapon.SPECIAL, UpgradeType.COUNT, 100);
			p.upgradeWeapon((FighterType)f, ActiveWeapon.BULLET, UpgradeType.LIFE, 100);
			// 1000 - 300 for the fighter - 100 for the laser - 3 × 100 for the upgrades = 300.
			Assert.Equal(300, p.upgradePoints);
			// Locking refunds 700, bringing the points back to 1000, and wipes the laser's state
			// and all three upgrades, so nothing differs from the start.
			p.lockFighter((FighterType)f, 700);
			Assert.Equal("", changed(start, p));
		}

		for (int f = 0; f < 4; f++)
			foreach (ActiveWeapon weapon in new[] { ActiveWeapon.LASER, ActiveWeapon.HEAT_SEEKER })
			{
				ProfileData start = new ProfileData(), p = new ProfileData();
				// LASER and HEAT_SEEKER pick Laser and HeatSeeker from weapons, giving names such
				// as avexLaserState.
				string state = fighters[f] + weapons[(int)weapon] + "State";
				p.unlockWeapon((FighterType)f, weapon, 50);
				Assert.Equal("upgradePoints " + state, changed(start, p));
				Assert.Equal(WeaponState.UNLOCKED, field(p, state));
				p.upgradeWeapon((FighterType)f, weapon, UpgradeType.LOAD_TIME, 20);
				p.lockWeapon((FighterType)f, weapon, 70);
				// 100 - 50 - 20 = 30, and the refund of 70 brings the points back to 100.
				Assert.Equal("", changed(start, p));
			}
	}

	[Fact]
	public void aFinishedLevelCreditsOnlyANewBestAndMovesProgressOn()
	{
		ProfileData p = new ProfileData();
		LevelData level = new LevelData { world = 1, level = 1, levelUpgradePoints = 40, previousBestUpgradePoints = 0 };
		p.update(level);
		// A first finish adds all 40 points to the starting 100 and moves progress to wave 2.
		Assert.Equal(140, p.upgradePoints);
		Assert.Equal(40, p.getLevelBestUpgradePoints(1, 1));
		Assert.Equal(2, p.wave);

		// Replayed: a worse result adds nothing and keeps the best; a better one adds the gain.
		level.previousBestUpgradePoints = 40;
		level.levelUpgradePoints = 30;
		p.update(level);
		Assert.Equal(140, p.upgradePoints);
		Assert.Equal(40, p.getLevelBestUpgradePoints(1, 1));
		level.levelUpgradePoints = 55;
		p.update(level);
		// 55 beats the best of 40, so only the 15 gained is added: 140 + 15 = 155.
		Assert.Equal(155, p.upgradePoints);
		// The world arrays are numbered from 0, and each is indexed by level minus one.
		Assert.Equal(55, p.world0UpgradePoints[0]);
		Assert.Equal(1, p.world);
		Assert.Equal(2, p.wave);

		// The last level of a world opens the next one; world 4 holds at its last level.
		p.wave = 20;
		// Wave 20 makes level 20 the current level, so finishing it moves progress on to the next
		// world.
		p.update(new LevelData { world = 1, level = 20, levelUpgradePoints = 5 });
		Assert.Equal(2, p.world);
		Assert.Equal(1, p.wave);
		// Index 19 holds level 20.
		Assert.Equal(5, p.world0UpgradePoints[19]);
		p.world = 4;
		p.wave = 10;
		p.update(new LevelData { world = 4, level = 10, levelUpgradePoints = 7 });
		Assert.Equal(4, p.world);
		Assert.Equal(10, p.wave);
		Assert.Equal(7, p.world3UpgradePoints[9]);

		// The lite edition stops at the last level of world 1.
		ProfileData lite = new ProfileData();
		lite.wave = 20;
		// lite is set on the level data, not on the profile.
		lite.update(new LevelData { world = 1, level = 20, lite = true });
		Assert.Equal(1, lite.world);
		Assert.Equal(20, lite.wave);
	}

	[Fact]
	public void aSavedProfileLoadsTheSameInTheNextRun()
	{
		ProfileData p = new ProfileData();
		p.index = 1;
		p.world = 3;
		p.wave = 7;
		p.world2UpgradePoints[6] = 9;
		p.world3UpgradePoints[9] = 4;
		// Each change saves the whole profile; the last one here saves what was set above.
		p.upgradeWeapon(FighterType.Destroyer401, ActiveWeapon.HEAT_SEEKER, UpgradeType.COUNT, 10);
		p.unlockFighter(FighterType.Sikorn312, 20);
		p.unlockWeapon(FighterType.Vol105, ActiveWeapon.LASER, 30);
		p.upgradeWeapon(FighterType.Avex241, ActiveWeapon.BULLET, UpgradeType.ENERGY, 5);
		// switchShowParticles flips hideParticles from 0 to 1, as fresh expects below.
		p.switchShowParticles();
		// This update adds 12 points and records level 1's best; both must survive the reload.
		p.update(new LevelData { world = 1, level = 1, levelUpgradePoints = 12 });

		// A new run reads the file again.
		PlayerPrefs.setFile(prefs);
		ProfileData loaded = new ProfileData();
		loaded.index = 1;
		loaded.load();
		Assert.Equal("", changed(p, loaded));

		// Profiles of another index are kept apart.
		ProfileData other = new ProfileData();
		// other keeps the default index, so it loads nothing saved under index 1 and equals a new
		// profile.
		other.load();
		Assert.Equal("", changed(new ProfileData(), other));

		// A reset is saved too, and keeps only the particles choice.
		loaded.reset();
		PlayerPrefs.setFile(prefs);
		ProfileData again = new ProfileData(), fresh = new ProfileData();
		again.index = fresh.index = 1;
		// A hideParticles value of 1 is the choice switched on above, and the only field reset
		// keeps.
		fresh.hideParticles = 1;
		again.load();
		Assert.Equal("", changed(fresh, again));
	}
}
