using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 11 and 12: the fighter's weapons hurt the aliens of the wave, and a killed alien's treasure
/// pays the fighter.
/// </summary>
[Collection("Engine")]
public class WeaponTests
{
	/// <summary>Whether an alien of the wave has lost life or been killed.</summary>
	static bool alienHurt()
	{
		return Level.find("AlienExplosion") || Array.Exists(Level.all<AlienInfo>(), a => a.life < 20);
	}

	/// <summary>
	/// World 1 level 1 (three Alfa, life 20, come to hover at x -11, 0 and 11 from 1 s): the fighter
	/// takes the weapon before they come; it fires shots of that kind and they hurt them.
	/// </summary>
	static void fires<T>(Action<ProfileData> profile, string key) where T : Component
	{
		Level.start(1, 1, profile);
		// Bullets fired between the aliens until the weapon is taken do not hurt them.
		Level.command("mouse", -6, -10);
		for (int i = 0; i < 60 && !Level.fighter.isActiveInGame(); i++)
			Level.frames(1);
		if (key != null)
			Level.key(key);
		Level.command("mouse", 0, -10);
		bool fired = false;
		for (int i = 0; i < 150 && !alienHurt(); i++)
		{
			fired |= Level.all<T>().Length > 0;
			Level.frames(1);
		}
		Assert.True(fired, typeof(T).Name);
		Assert.True(alienHurt(), typeof(T).Name);
	}

	[Fact]
	public void eachWeaponAndEachFightersSpecialFiresAndHurtsAnAlien()
	{
		fires<BulletInfo>(Level.unlocked, null);
		fires<LaserInfo>(Level.unlocked, "S");
		fires<HeatSeekerInfo>(Level.unlocked, "D");
		fires<DestroyerSpWpInfo>(Level.unlocked, "F");
		fires<SikornSpWpInfo>(p => p.sikornState = WeaponState.UNLOCKED, "F");
		Assert.NotEmpty(Level.all<SikornSpWpBombInfo>());
		fires<AvexSpWpInfo>(p => p.avexState = WeaponState.UNLOCKED, "F");
		fires<LaserInfo>(null, "F");
		Assert.Equal(FighterType.Vol105, Level.fighter.type);
	}

	[Fact]
	public void withoutEnergyLaserAndHeatSeekerAreRefusedUntilAKilledAliensTreasureBringsSome()
	{
		// World 1 level 2 started from the menu: no energy; two Alfa come down at x -6 and 6 from 1 s.
		Level.start(1, 2, Level.unlocked);
		float x = 6 * Level.controller.getGameCameraController().getWidthMultiplier();
		Level.command("mouse", x, -12);
		Level.frames(30);
		Assert.Equal(0, Level.fighter.getEnergy());
		Level.key("S");
		Level.key("D");
		Assert.Equal(ActiveWeapon.BULLET, Level.fighter.getActiveWeapon());

		for (int i = 0; i < 300 && Level.fighter.getEnergy() == 0; i++)
			Level.frames(1);
		GameObject explosion = Level.find("AlienExplosion");
		Assert.Equal(x, explosion.transform.position.x, 3);
		Assert.Equal(10, Level.fighter.getEnergy());
		Assert.Equal(10, Level.controller.getLevelData().levelUpgradePoints);
		Assert.Contains("score 10 ", Host.command("show"));
		Level.key("S");
		Assert.Equal(ActiveWeapon.LASER, Level.fighter.getActiveWeapon());
	}

	[Fact]
	public void heatSeekersLeaveAnAlienOnceTheLifeItHasLeftIsCoveredWhateverHurtIt()
	{
		// World 3 level 1: three Gamtron (life 80) hover at y 10 from 3 s.
		Level.start(3, 1);
		Level.command("mouse", -6, -10);
		Level.frames(90);
		AlienInfo first = Level.all<AlienInfo>()[0];
		first.hit(50);
		Level.frames(1);
		HeatSeekerHandler handler = Level.controller.getHeatSeekerHandler();
		Assert.Same(first.transform, handler.getTarget(30));
		Assert.Same(first.transform, handler.getTarget(30));
		Assert.NotSame(first.transform, handler.getTarget(30));
	}

	[Fact]
	public void theAliensShotsHurtTheFighterAndItsLifeBarShowsIt()
	{
		// World 1 level 1: the fighter goes under the first bullet an Alfa fires.
		Level.start(1, 1);
		Level.command("mouse", -6, -10);
		AlienBulletInfo bullet = null;
		for (int i = 0; i < 120 && !bullet; i++)
		{
			Level.frames(1);
			bullet = Array.Find(Level.all<AlienBulletInfo>(), b => true);
		}
		Level.command("mouse", bullet.transform.position.x, -10);
		Level.frames(60);
		Assert.Equal(90, Level.fighter.getLife());
		Assert.Equal(0.9f, Level.find("LifeAndEnergyBar").GetComponent<VitalsInfo>().lifeBar.localScale.x, 3);

		// World 4 level 10: the fighter stays put; two pairs of Spidera's guided bullets (15 each),
		// then Quena's seekers kill it.
		Level.start(4, 10);
		Level.command("mouse", 0, -10);
		Level.frames(210);
		Assert.Equal(40, Level.fighter.getLife());
		Assert.Empty(Level.all<AlienSeekerWeaponInfo>());
		bool seekers = false;
		for (int i = 0; i < 300 && Level.fighter; i++)
		{
			seekers |= Level.all<AlienSeekerWeaponInfo>().Length > 0;
			Level.frames(1);
		}
		Assert.Null(Level.fighter);
		Assert.True(seekers);
	}

	[Fact]
	public void aSeekerWhoseLifeRanOutHomesOnTheFighterWhenItIsFiredAgain()
	{
		// World 2 level 1: three Destrons hover and fire seekers. One runs out of life while the
		// Destroyer flies; after the switch to the Vol the pool hands its object out again.
		Level.start(2, 1, Level.unlocked);
		Level.command("mouse", -14, -10);
		AlienSeekerWeaponInfo spent = null;
		for (int i = 0; i < 150 && !spent; i++)
		{
			Level.frames(1);
			spent = Level.find<AlienSeekerWeaponInfo>();
		}
		// Its life runs out on the next frame.
		spent.life = 0;
		Level.frames(1);
		Assert.False(spent.gameObject.activeInHierarchy);
		Level.key("Q");
		for (int i = 0; i < 300 && !spent.gameObject.activeInHierarchy; i++)
			Level.frames(1);
		Assert.Equal(FighterType.Vol105, Level.fighter.type);
		// It leaves the middle Destron straight down and turns towards the Vol on the left.
		float x = spent.transform.position.x;
		Level.frames(15);
		Assert.True(spent.transform.position.x < x - 0.5f);
	}
}
