using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 14 and 15: the power-ups of world 1's first waves are taken and used with their keys, and
/// the waves' invoke methods show the hints.
/// </summary>
[Collection("Engine")]
public class PowerUpTests
{
	static bool onScreen(AlienInfo alien)
	{
		return alien.gameObject.activeInHierarchy && !Level.controller.checkCompletelyOutSideScreen(alien);
	}

	[Fact]
	public void bombRocketRainAndPlasmaBallsAreTakenAndFiredWithZ()
	{
		Level.start(1, 1);
		Level.pickUp("BombPowerUp");
		Assert.NotNull(Level.find("BombStand"));
		Level.key("Z");
		Assert.NotNull(Level.find("Bomb"));
		Assert.Null(Level.find("BombStand"));
		for (int i = 0; i < 100 && !Level.find("BombExplosion"); i++)
			Level.frames(1);
		Level.frames(12);
		Assert.False(Array.Exists(Level.all<AlienInfo>(), onScreen));

		Level.start(1, 3);
		Level.pickUp("RocketRainPowerUp");
		AlienInfo[] targets = Array.FindAll(Level.all<AlienInfo>(), onScreen);
		Assert.NotEmpty(targets);
		Level.key("Z");
		Assert.Null(Level.find("RocketRainStand"));
		Level.frames(10);
		Assert.NotEmpty(Level.all<RocketRainInfo>());
		// A rocket that hit fades out; its life running out meanwhile makes no second explosion.
		RocketRainInfo hit = null;
		for (int i = 0; i < 60 && !hit; i++)
		{
			Level.frames(1);
			hit = Array.Find(Level.all<RocketRainInfo>(), r => !r.renderer.enabled);
		}
		int explosions = Array.FindAll(Level.all<InfoComponent>(), e => e.name == "Explosion(Clone)").Length;
		hit.life = 0;
		Level.frames(1);
		Assert.Equal(explosions, Array.FindAll(Level.all<InfoComponent>(), e => e.name == "Explosion(Clone)").Length);
		Level.frames(60);
		Assert.False(Array.Exists(targets, a => a.gameObject.activeInHierarchy));

		Level.start(1, 4);
		Level.pickUp("PlasmaBallsPowerUp");
		Level.key("Z");
		Level.frames(10);
		PlasmaBallInfo ball = Assert.Single(Level.all<PlasmaBallInfo>());
		float y = ball.transform.position.y;
		Level.frames(1);
		Assert.True(ball.transform.position.y != y);
		Level.frames(60);
		Assert.Null(Level.find("PlasmaBallsStand"));
	}

	[Fact]
	public void flaresAreTakenAndLaunchedWithX()
	{
		Level.start(1, 3);
		Level.pickUp("FlaresPowerUp");
		Level.key("X");
		Level.frames(15);
		// Two flares every 0.2 s, one from each direction table.
		Assert.Equal(6, Level.all<FlareInfo>().Length);
		Assert.NotNull(Level.find("FlaresStand"));
	}

	[Fact]
	public void energyAndLifeAreTakenAndRefillTheFighterWithVAndC()
	{
		Level.start(1, 2);
		Level.pickUp("EnergyPowerUp");
		Assert.NotNull(Level.find("EnergyStand"));
		Level.key("V");
		Level.frames(20);
		Assert.Equal(Level.fighter.getMaxEnergy(), Level.fighter.getEnergy());
		Assert.Null(Level.find("EnergyStand"));

		Level.pickUp("LifePowerUp");
		Level.fighter.hit(60);
		Level.key("C");
		Level.frames(20);
		Assert.Equal(Level.fighter.getMaxLife(), Level.fighter.getLife());
		Assert.Null(Level.find("LifeStand"));
	}

	[Fact]
	public void aWavesInvokeMethodsShowTheirHints()
	{
		Level.start(1, 1);
		Level.frames(31);
		Assert.Equal(new Vector3(0, -16, 125), Level.find("WeaponHelp").transform.position);
		Level.frames(100);
		// vitalsHelp, at 4 s, goes onto the life and energy bar.
		Assert.Equal(Level.find("LifeAndEnergyBar").transform.position.x, Level.find("VitalsHelp").transform.position.x);
		Level.frames(60);
		Assert.Null(Level.find("WeaponHelp"));

		Level.start(1, 1);
		Level.pickUp("BombPowerUp");
		// bombHelp is the bomb's finish method.
		Level.frames(1);
		Assert.NotNull(Level.find("BombHelp"));
	}
}
