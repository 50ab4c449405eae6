// Part of host/, the stand-in for Unity's scene files: the prefabs of the level's pool (scene 2)
// with blank placeholder art: the four fighters and their shots, the aliens and their shots,
// explosions, treasure, power-ups and their launchers, and the HUD (stands, buttons, life and
// energy bar, score digits). Each holds what the code looks up; a Collider (a box, 100 deep so
// that z does not matter) where a trigger is needed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LevelPrefabs
{
	/// <summary>
	/// The list every helper adds to; each public entry point (weapons, gameData, aliens) points it
	/// at the caller's list before building anything, so objects land in whichever list was passed
	/// last.
	/// </summary>
	static List<GameObject> pool;

	/// <summary>
	/// Every object made through this helper is appended to the current pool in creation order, so
	/// later lookups by name in that list can find it.
	/// </summary>
	static GameObject prefab(string name)
	{
		GameObject go = Build.prefab(name);
		pool.Add(go);
		return go;
	}

	/// <summary>
	/// w and h are the box's x and y extents, e.g. collider(go, 2, 2) gives a 2 x 2 x 100 box.
	/// </summary>
	static void collider(GameObject go, float w, float h)
	{
		Build.add<Collider>(go, c => c.size = new Vector3(w, h, 100));
	}

	/// <summary>An object of the pool with an InfoComponent of type T and a w x h collider (none when w is 0).</summary>
	static GameObject info<T>(string name, float w, float h, Action<T> set = null) where T : InfoComponent
	{
		// With w of 0 no collider is added and h is ignored; info<BulletInfo>("Bullet", 0.5f, 1,
		// ...) gives a 0.5 x 1 box.
		GameObject go = prefab(name);
		Build.add(go, set);
		if (w > 0)
			collider(go, w, h);
		return go;
	}

	/// <summary>A pooled object with a child of each given name holding a ParticleSystem (smoke).</summary>
	static GameObject smoking(GameObject go, params string[] children)
	{
		// Each name gets its own new child carrying a ParticleSystem; the same go is returned so
		// the call can wrap an info(...) call directly.
		foreach (string child in children)
			Build.add<ParticleSystem>(Build.child(go, child));
		return go;
	}

	/// <summary>
	/// The arguments are read in pairs (muzzle x, direction x), both with y 1; any odd trailing
	/// value is dropped by the integer division.
	/// </summary>
	static WeaponConfig[] shots(params float[] xPositionAndDirection)
	{
		WeaponConfig[] configs = new WeaponConfig[xPositionAndDirection.Length / 2];
		for (int i = 0; i < configs.Length; i++)
			configs[i] = new WeaponConfig { position = new Vector2(xPositionAndDirection[2 * i], 1), direction = new Vector2(xPositionAndDirection[2 * i + 1], 1) };
		return configs;
	}

	/// <summary>A HUD control: an InfoComponent of type T with a LocalAreaInfo of 3 x 3 on the object itself.</summary>
	static GameObject control<T>(string name, Action<T> set = null) where T : InfoComponent
	{
		// Passing w 0 means a HUD control never gets a collider; its touch area comes only from
		// the 3 x 3 rectangle.
		GameObject go = info(name, 0, 0, set);
		Build.rectangle(go, 3, 3);
		return go;
	}

	static GameObject control(string name)
	{
		return control<InfoComponent>(name);
	}

	static GameObject fighterStand(string name)
	{
		return control<FighterStandInfo>(name, s =>
		{
			// Selected and Disabled are blank children, created inside the setter so they can be
			// assigned to the component's fields.
			s.selected = Build.child(s.gameObject, "Selected");
			s.disabled = Build.child(s.gameObject, "Disabled");
		});
	}

	/// <summary>
	/// One of a fighter's four weapons (bullet, laser, heatSeeker, special: the prefix of its
	/// fields): its shot, muzzles, and load time and damage with their two upgrades.
	/// </summary>
	static void weapon(FighterInfo f, string name, GameObject shot, float x, float loadTime, int damage)
	{
		GameObject go = f.gameObject;
		// Fields are found by reflection as the prefix plus a suffix, e.g. "bullet" + "LoadTime"
		// gives bulletLoadTime; each such name must be a public field of FighterInfo with a
		// matching type, or GetField returns null and SetValue fails.
		void set(string field, object value)
		{
			// Muzzles are children at (-x, 1) and (x, 1); load time falls to 80% and 60%, so 0.25
			// s gives 0.2 and 0.15; damage uses integer math, so 15 gives 22 and 30, and 10 gives
			// 15 and 20.
			typeof(FighterInfo).GetField(name + field).SetValue(f, value);
		}
		set("", shot);
		set("Left", Build.child(go, name + "Left", -x, 1).transform);
		set("Right", Build.child(go, name + "Right", x, 1).transform);
		set("LoadTime", loadTime);
		set("LoadTimeUpgrade1", loadTime * 0.8f);
		set("LoadTimeUpgrade2", loadTime * 0.6f);
		set("Damage", damage);
		set("DamageUpgrade1", damage * 3 / 2);
		set("DamageUpgrade2", damage * 2);
	}

	/// <summary>
	/// A fighter named by its FighterType, with the shared shots and its own special. Life and
	/// energy come from GameData; the weapons' figures are the same for the four.
	/// </summary>
	static GameObject fighter<T>(FighterType type, GameObject explosion, GameObject bullet, GameObject laser, GameObject heatSeeker, GameObject special) where T : FighterInfo
	{
		// The prefab's name is the enum value's name, so each FighterType value yields a
		// distinctly named object.
		GameObject go = prefab(type.ToString());
		// Hit is made before the component so the setter's lambda can capture it.
		GameObject hit = Build.child(go, "Hit");
		Build.add<T>(go, f =>
		{
			f.type = type;
			f.fighterExplosion = explosion;
			f.hitGO = hit;
			f.sideLimitOffset = 1;
			f.verticalLimitOffset = 2;
			weapon(f, "bullet", bullet, 0.5f, 0.25f, 10);
			// Bullets go from two straight shots to three and then four, the outer ones angled
			// outwards.
			f.bulletConfigs = shots(-0.5f, 0, 0.5f, 0);
			f.bulletConfigsUpgrage1 = shots(-0.5f, -0.2f, 0, 0, 0.5f, 0.2f);
			f.bulletConfigsUpgrage2 = shots(-1, -0.3f, -0.5f, 0, 0.5f, 0, 1, 0.3f);
			weapon(f, "laser", laser, 0.5f, 0.3f, 15);
			f.laserEnergy = 2;
			f.laserConfigs = shots(0, 0);
			f.laserConfigsUpgrage1 = shots(-0.5f, 0, 0.5f, 0);
			f.laserConfigsUpgrage2 = shots(-0.5f, -0.2f, 0, 0, 0.5f, 0.2f);
			weapon(f, "heatSeeker", heatSeeker, 1, 0.6f, 30);
			f.heatSeekerEnergy = 5;
			// Two seekers leave from x -1 and 1 aimed at (-1, 1) and (1, 1), so they diverge at 45
			// degrees.
			f.heatSeakerConfigs = shots(-1, -1, 1, 1);
			f.heatSeakerUpgrade1Configs = shots(-1, -1, 0, 0, 1, 1);
			f.heatSeakerUpgrade2Configs = shots(-1, -1, -0.5f, -0.3f, 0.5f, 0.3f, 1, 1);
			weapon(f, "special", special, 1, 1, 50);
			f.specialEnergy = 10;
			f.specialConfigs = shots(0, 0);
			f.specialConfigsUpgrage1 = shots(-1, 0, 1, 0);
			f.specialConfigsUpgrage2 = shots(-1, -0.3f, 0, 0, 1, 0.3f);
		});
		// The fighter's 2 x 2 box is added after its FighterInfo, directly rather than through
		// info.
		collider(go, 2, 2);
		return go;
	}

	static ControlPosition at(ControlLocation location, float x, float y)
	{
		return Build.position(location, x, y);
	}

	/// <summary>The fighters with their shots, the power-ups' prefabs and the HUD, in the level's pool.</summary>
	public static WeaponsConfig weapons(List<GameObject> prefabs)
	{
		// Set first so every helper below adds to the caller's list.
		pool = prefabs;
		// One explosion object is handed to the heat seeker, the Avex and Destroyer specials, the
		// rocket-rain rocket and the four fighters.
		GameObject explosion = info<InfoComponent>("Explosion", 0, 0);
		Build.add<ParticleSystem>(explosion);
		GameObject bullet = info<BulletInfo>("Bullet", 0.5f, 1, b => b.speed = 40);
		GameObject laser = info<LaserInfo>("Laser", 0.5f, 3, l => l.speed = 50);
		GameObject heatSeeker = info<HeatSeekerInfo>("HeatSeeker", 0.6f, 1, h =>
		{
			h.speed = 30;
			h.force = 80;
			h.life = 3;
			h.weaponExplosion = explosion;
		});
		Build.add<TrailRenderer>(heatSeeker, t => t.time = 0.3f);
		// Vol's special reuses LaserInfo with a wide 3 x 3 box and a slower speed of 30.
		GameObject volSpecial = info<LaserInfo>("VolSpecial", 3, 3, l => l.speed = 30);
		// The target cross has no collider and must exist before the Avex special, which stores it
		// as targetCross.
		GameObject avexTarget = info<AvexSpWpTargetInfo>("AvexTarget", 0, 0, t =>
		{
			t.speed = 40;
			t.noTargetSpeed = 10;
			t.force = 100;
		});
		GameObject avexSpecial = info<AvexSpWpInfo>("AvexSpWp", 1, 1, a =>
		{
			a.speed = 35;
			a.life = 4;
			a.force = 80;
			a.lockingSpeed = 10;
			a.weaponExplosion = explosion;
			a.targetCross = avexTarget;
		});
		// smoking wraps the bomb so it gets a "SmokeTrail" particle child; P1 is added afterwards
		// as a plain child.
		GameObject sikornBomb = smoking(info<SikornSpWpBombInfo>("SikornBomb", 1, 1, b =>
		{
			b.damage = 30;
			b.launchSpeed = 15;
			b.drag = 1;
			b.destroyTime = 0.5f;
		}), "SmokeTrail");
		Build.child(sikornBomb, "P1");
		GameObject sikornSpecial = info<SikornSpWpInfo>("SikornSpWp", 1, 1.5f, s =>
		{
			s.speed = 25;
			s.bomb = sikornBomb;
			// Four bomb directions: left, right, up-left and up-right.
			s.bombLaunchDirections = new[] { new Vector2(-1, 0), new Vector2(1, 0), new Vector2(-1, 1), new Vector2(1, 1) };
		});
		GameObject destroyerRocket = smoking(info<DestroyerSpWpRocketInfo>("DestroyerRocket", 0.5f, 1, r =>
		{
			r.damage = 20;
			r.force = 40;
			r.speed = 30;
			r.destroyTime = 0.5f;
		}), "smoke");
		Build.add<Renderer>(destroyerRocket);
		GameObject destroyerSpecial = info<DestroyerSpWpInfo>("DestroyerSpWp", 1, 2, d =>
		{
			d.speed = 20;
			d.force = 30;
			d.weaponExplosion = explosion;
			d.rocket = destroyerRocket;
			d.rocketLaunchDirections = new[] { new Vector2(-1, 1), new Vector2(1, 1) };
			d.rocketLoadTime = 0.5f;
		});
		// The fighters come after all shots and specials because they store references to them.
		fighter<VolInfo>(FighterType.Vol105, explosion, bullet, laser, heatSeeker, volSpecial);
		fighter<AvexInfo>(FighterType.Avex241, explosion, bullet, laser, heatSeeker, avexSpecial);
		fighter<SikornInfo>(FighterType.Sikorn312, explosion, bullet, laser, heatSeeker, sikornSpecial);
		fighter<DestroyerInfo>(FighterType.Destroyer401, explosion, bullet, laser, heatSeeker, destroyerSpecial);

		// Built before the returned config because its Bomb stores this object as bombExplosion.
		GameObject bombExplosion = info<BombExplosionInfo>("BombExplosion", 0, 0, e =>
		{
			e.life = 1;
			e.damageDelay = 0.3f;
		});
		GameObject flare = info<FlareInfo>("Flare", 1, 1, f =>
		{
			f.launchSpeed = 15;
			f.drag = 1;
			f.destroyTime = 0.5f;
		});
		Build.add<ParticleSystem>(flare);
		Build.add<Renderer>(flare);
		GameObject rocketRainRocket = smoking(info<RocketRainInfo>("RocketRainRocket", 0.5f, 1, r =>
		{
			r.life = 4;
			r.speed = 30;
			r.force = 80;
			r.weaponExplosion = explosion;
			r.destroyTime = 0.5f;
		}), "smoke");
		Build.add<Renderer>(rocketRainRocket);
		GameObject plasmaBall = info<PlasmaBallInfo>("PlasmaBall", 4, 4, p => p.speed = 20);
		// Power-ups are not returned anywhere; they reach the level only through the pool list.
		powerUp("BombPowerUp", PowerUP.BOMB);
		powerUp("FlaresPowerUp", PowerUP.FLARES);
		powerUp("LifePowerUp", PowerUP.LIFE);
		powerUp("EnergyPowerUp", PowerUP.ENERGY);
		powerUp("RocketRainPowerUp", PowerUP.ROCKET_RAIN);
		powerUp("PlasmaBallsPowerUp", PowerUP.PLASMA_BALLS);

		// One stand per weapon kind, assigned below to the same field of all four fighters.
		GameObject bulletStand = control("BulletStand"), laserStand = control("LaserStand"),
			heatSeekerStand = control("HeatSeekerStand"), specialStand = control("SpecialStand");
		// Icons are indexed by the FighterType value cast to int, which holds only if the four
		// types' values are 0 to 3; names come out as e.g. "Vol105Icon".
		GameObject[] icons = new GameObject[4];
		GameObject bar = prefab("LifeAndEnergyBar");
		for (int i = 0; i < icons.Length; i++)
			icons[i] = Build.child(bar, ((FighterType)i).ToString() + "Icon");
		// Life sits half a unit above the bar's centre and energy half a unit below, both at x 2.
		Transform lifeBar = Build.child(bar, "Life", 2, 0.5f).transform, energyBar = Build.child(bar, "Energy", 2, -0.5f).transform;
		Build.add<VitalsInfo>(bar, v =>
		{
			v.volIcon = icons[(int)FighterType.Vol105];
			v.avexIcon = icons[(int)FighterType.Avex241];
			v.sikornIcon = icons[(int)FighterType.Sikorn312];
			v.destroyerIcon = icons[(int)FighterType.Destroyer401];
			v.lifeBar = lifeBar;
			v.energyBar = energyBar;
		});
		// Fighter stands and weapon positions stack 3.5 apart (y 2, 5.5, 9, 12.5), mirrored at x 2
		// and -2; the six power-up stands sit 3 apart at x -7.5, -4.5, -1.5, 1.5, 4.5, 7.5,
		// centred on zero.
		return new WeaponsConfig
		{
			volStand = fighterStand("VolStand"),
			avexStand = fighterStand("AvexStand"),
			sikornStand = fighterStand("SikornStand"),
			destroyerStand = fighterStand("DestroyerStand"),
			fighter1Stand = at(ControlLocation.LEFT_BOTTOM, 2, 2),
			fighter2Stand = at(ControlLocation.LEFT_BOTTOM, 2, 5.5f),
			fighter3Stand = at(ControlLocation.LEFT_BOTTOM, 2, 9),
			fighter4Stand = at(ControlLocation.LEFT_BOTTOM, 2, 12.5f),
			volBulletStand = bulletStand, avexBulletStand = bulletStand, sikornBulletStand = bulletStand, destroyerBulletStand = bulletStand,
			volLaserStand = laserStand, avexLaserStand = laserStand, sikornLaserStand = laserStand, destroyerLaserStand = laserStand,
			volHeatSeekerStand = heatSeekerStand, avexHeatSeekerStand = heatSeekerStand, sikornHeatSeekerStand = heatSeekerStand, destroyerHeatSeekerStand = heatSeekerStand,
			volSpecialStand = specialStand, avexSpecialStand = specialStand, sikornSpecialStand = specialStand, destroyerSpecialStand = specialStand,
			weapon1Position = at(ControlLocation.RIGHT_BOTTOM, -2, 2),
			weapon2Position = at(ControlLocation.RIGHT_BOTTOM, -2, 5.5f),
			weapon3Position = at(ControlLocation.RIGHT_BOTTOM, -2, 9),
			weapon4Position = at(ControlLocation.RIGHT_BOTTOM, -2, 12.5f),
			redStand = info<InfoComponent>("RedStand", 0, 0),
			greenStand = info<InfoComponent>("GreenStand", 0, 0),
			greyStand = info<InfoComponent>("GreyStand", 0, 0),
			bomb = info<BombInfo>("Bomb", 0, 0, b =>
			{
				b.speed = 10;
				b.force = 20;
				// The bomb has no collider of its own.
				b.bombExplosion = bombExplosion;
			}),
			bombStand = control("BombStand"),
			energyStand = control("EnergyStand"),
			lifeStand = control("LifeStand"),
			flare = flare,
			flaresStand = control("FlaresStand"),
			plasmaBallsLauncher = info<PlasmaBallsLauncherInfo>("PlasmaBallsLauncher", 0, 0, l =>
			{
				l.launchTime = 0.3f;
				l.plasmaBall = plasmaBall;
				// startPositions and directions are paired by index, so both hold five values:
				// balls at x -10 to 10 in steps of 5, alternating direction.
				l.startPositions = new[] { -10f, -5, 0, 5, 10 };
				l.directions = new[] { 1f, -1, 1, -1, 1 };
			}),
			plasmaBallsStand = control("PlasmaBallsStand"),
			rocketRainLauncher = info<RocketRainLauncherInfo>("RocketRainLauncher", 0, 0, l =>
			{
				l.launchTime = 0.2f;
				// The launcher stores the rocket's RocketRainInfo component rather than its
				// GameObject.
				l.rocket = rocketRainRocket.GetComponent<RocketRainInfo>();
			}),
			rocketRainStand = control("RocketRainStand"),
			powerupsStandPosition = Array.ConvertAll(new[] { 0, 1, 2, 3, 4, 5 }, i => at(ControlLocation.BOTTOM_CENTER, -7.5f + 3 * i, 2)),
			flareDirections1 = new[] { new Vector2(-1, 1), new Vector2(-1, 0), new Vector2(-1, -1) },
			flareDirections2 = new[] { new Vector2(1, 1), new Vector2(1, 0), new Vector2(1, -1) },
			flareWaitTime = 0.2f,
			helpButton = control("HelpButton"),
			helpButtonPosition = at(ControlLocation.RIGHT_TOP, -5.5f, -2),
			pauseButton = control("PauseButton"),
			pauseButtonPosition = at(ControlLocation.RIGHT_TOP, -2, -2),
			lifeAndEnergyBar = bar,
			lifeAndEnergyBarPosition = at(ControlLocation.LEFT_TOP, 2, -2)
		};
	}

	static void powerUp(string name, PowerUP type)
	{
		// Each power-up gets a 2 x 2 box and an Animation, and its type chooses the effect.
		GameObject go = info<PowerUpInfo>(name, 2, 2, p => p.type = type);
		Build.add<Animation>(go);
	}

	/// <summary>Life and energy per profile level, the score with its digits, the shop's prices.</summary>
	public static GameData gameData(List<GameObject> prefabs)
	{
		// Set again so the digits and score go into the list passed here.
		pool = prefabs;
		// The index is the digit's value: Digit0 to Digit9, each 0.8 wide.
		DimensionInfo[] digits = new DimensionInfo[10];
		for (int i = 0; i < digits.Length; i++)
		{
			GameObject digit = info<InfoComponent>("Digit" + i, 0, 0);
			// Build.add's return value, the added component, is what the array stores.
			digits[i] = Build.add<DimensionInfo>(digit, d => d.widthWorld = 0.8f);
		}
		GameObject score = prefab("Score");
		// Life levels rise in steps of 50 per fighter, and the 13 energy levels in steps of 25
		// from 100 to 400.
		return new GameData
		{
			volLifeLevels = new[] { 100, 150, 200, 250 },
			avexLifeLevels = new[] { 120, 170, 220, 270 },
			sikornLifeLevels = new[] { 150, 200, 250, 300 },
			destroyerLifeLevels = new[] { 200, 250, 300, 350 },
			// One level more for each energy upgrade of each fighter (ProfileData.getEnergyLevel).
			energyLevels = new[] { 100, 125, 150, 175, 200, 225, 250, 275, 300, 325, 350, 375, 400 },
			fingerOffset = 3,
			score = Build.add<NumberInfo>(score, n =>
			{
				n.numbers = digits;
				n.space = 0.1f;
			}),
			scorePosition = at(ControlLocation.TOP_CENTER, -2, -2),
			volUpgradeData = prices(0),
			avexUpgradeData = prices(300),
			sikornUpgradeData = prices(600),
			destroyerUpgradeData = prices(900)
		};
	}

	/// <summary>A fighter's prices: the later the fighter, the dearer.</summary>
	static UpgradeData prices(int fighterUnlock)
	{
		// The step grows with the unlock price: 0 gives 50, 300 gives 80, 600 gives 110, 900 gives
		// 140.
		int step = 50 + fighterUnlock / 10;
		// Every price is one, two or three steps, so the Destroyer's third life upgrade and its
		// heat-seeker unlock each cost 3 x 140 = 420.
		return new UpgradeData
		{
			fighterUnlock = fighterUnlock,
			lifeUpgrade1 = step, lifeUpgrade2 = 2 * step, lifeUpgrade3 = 3 * step,
			energyUpgrade1 = step, energyUpgrade2 = 2 * step, energyUpgrade3 = 3 * step,
			laserUnlock = 2 * step, heatSeekerUnlock = 3 * step,
			bulletDamageUpgrade1 = step, bulletDamageUpgrade2 = 2 * step,
			bulletLoadTimeUpgrade1 = step, bulletLoadTimeUpgrade2 = 2 * step,
			bulletCountUpgrade1 = step, bulletCountUpgrade2 = 2 * step,
			laserDamageUpgrade1 = step, laserDamageUpgrade2 = 2 * step,
			laserLoadTimeUpgrade1 = step, laserLoadTimeUpgrade2 = 2 * step,
			laserCountUpgrade1 = step, laserCountUpgrade2 = 2 * step,
			heatSeekerDamageUpgrade1 = step, heatSeekerDamageUpgrade2 = 2 * step,
			heatSeekerLoadTimeUpgrade1 = step, heatSeekerLoadTimeUpgrade2 = 2 * step,
			heatSeekerCountUpgrade1 = step, heatSeekerCountUpgrade2 = 2 * step,
			specialDamageUpgrade1 = step, specialDamageUpgrade2 = 2 * step,
			specialLoadTimeUpgrade1 = step, specialLoadTimeUpgrade2 = 2 * step,
			specialCountUpgrade1 = step, specialCountUpgrade2 = 2 * step
		};
	}

	/// <summary>An alien of the wave files: its life, treasure (none for BabyAlfa) and weapons.</summary>
	static void alien(string name, int life, GameObject treasure, GameObject explosion, GameObject weapon, float loadTime, int packageCount, WeaponConfig[] configs,
		GameObject weapon2 = null, float loadTime2 = 0, WeaponConfig[] configs2 = null)
	{
		GameObject go = prefab(name);
		// The Damaged child carries the particle system that the AlienInfo stores as
		// damagedParticleSystem.
		GameObject damaged = Build.child(go, "Damaged");
		Build.add<ParticleSystem>(damaged);
		Build.add<AlienInfo>(go, a =>
		{
			a.life = life;
			a.treasure = treasure;
			a.alienExplosion = explosion;
			a.damagedParticleSystem = damaged;
			// Life 300 or more marks the large aliens; only MotherKaptivon (300) and Quena (600)
			// reach it here.
			a.dontUseMaxCollisionDamage = life >= 300;
			a.weapon = weapon;
			a.startLoadTime = 0;
			a.loadTime = loadTime;
			a.packageLoadTime = 0.2f;
			a.packageCount = packageCount;
			a.weaponConfig = configs;
			// The second weapon is active only when one is passed; its package count is fixed at
			// 1.
			a.secondWeaponActive = weapon2 != null;
			a.weapon2 = weapon2;
			a.loadTime2 = loadTime2;
			a.packageLoadTime2 = 0.2f;
			a.packageCount2 = 1;
			a.weaponConfig2 = configs2;
		});
		Build.add<Animation>(go);
		// Large aliens get a 5 x 4 box, all others 2.5 x 2.5.
		collider(go, life >= 300 ? 5 : 2.5f, life >= 300 ? 4 : 2.5f);
	}

	/// <summary>
	/// Each value makes one shot leaving from (0, -1) and heading (x, -1), so down(-0.3f, 0.3f)
	/// fires two shots spreading downwards.
	/// </summary>
	static WeaponConfig[] down(params float[] xDirections)
	{
		return Array.ConvertAll(xDirections, x => new WeaponConfig { position = new Vector2(0, -1), direction = new Vector2(x, -1) });
	}

	/// <summary>The 16 aliens that the wave files name (AlienCacherSequenceVisitor's), their shots and treasure.</summary>
	public static void aliens(List<GameObject> prefabs)
	{
		// Set first so the aliens and their shots go into the list passed here.
		pool = prefabs;
		GameObject explosion = info<InfoComponent>("AlienExplosion", 0, 0);
		Build.add<ParticleSystem>(explosion);
		// This object is the weaponExplosion of all three alien shots.
		GameObject hit = info<InfoComponent>("AlienShotExplosion", 0, 0);
		// One treasure prefab is shared by every alien below except BabyAlfa.
		GameObject treasure = info<TreasureInfo>("Red_Treasure", 2, 2, t =>
		{
			t.energy = 10;
			t.upgradePoints = 10;
			t.speed = 4;
		});
		GameObject bullet = info<AlienBulletInfo>("AlienBullet", 0.5f, 0.5f, b =>
		{
			b.damage = 10;
			b.speed = 15;
			b.weaponExplosion = hit;
		});
		GameObject guided = info<AlienGuidedBulletInfo>("AlienGuidedBullet", 0.5f, 0.5f, b =>
		{
			b.damage = 15;
			b.speed = 15;
			b.force = 5;
			b.weaponExplosion = hit;
		});
		GameObject seeker = info<AlienSeekerWeaponInfo>("AlienSeeker", 0.6f, 1, s =>
		{
			s.damage = 20;
			s.speed = 12;
			s.force = 20;
			s.life = 4;
			s.weaponExplosion = hit;
		});
		// All three alien shots get a 0.2 s trail.
		foreach (GameObject shot in new[] { bullet, guided, seeker })
			Build.add<TrailRenderer>(shot, t => t.time = 0.2f);
		alien("Alfa", 20, treasure, explosion, bullet, 2, 1, down(0));
		alien("Astrino", 30, treasure, explosion, bullet, 1.5f, 2, down(0));
		// BabyAlfa passes no treasure, no weapon, zero load time and count, and null configs.
		alien("BabyAlfa", 10, null, explosion, null, 0, 0, null);
		alien("Buota", 40, treasure, explosion, guided, 2.5f, 1, down(0));
		alien("Capiton", 50, treasure, explosion, bullet, 2, 1, down(-0.3f, 0.3f));
		alien("Destron", 40, treasure, explosion, seeker, 3, 1, down(0));
		alien("Eve", 30, treasure, explosion, bullet, 1.5f, 1, down(0));
		// Evetra fires guided bullets and, as its second weapon, a two-way spread of plain
		// bullets.
		alien("Evetra", 60, treasure, explosion, guided, 2.5f, 1, down(0), bullet, 2, down(-0.5f, 0.5f));
		alien("Eyatera", 60, treasure, explosion, bullet, 2, 3, down(0));
		alien("Gamtron", 80, treasure, explosion, seeker, 2.5f, 1, down(0));
		alien("Guard", 100, treasure, explosion, bullet, 2, 1, down(-0.4f, 0, 0.4f));
		alien("Kaptivon", 80, treasure, explosion, guided, 2, 1, down(0));
		alien("MotherKaptivon", 300, treasure, explosion, seeker, 2, 2, down(-1, 1), bullet, 1, down(0));
		alien("Pedastron", 70, treasure, explosion, bullet, 1.5f, 1, down(0));
		alien("Spidera", 90, treasure, explosion, guided, 2, 2, down(0));
		// Quena, at 600 life, gets the large box and a three-way guided spread as its second
		// weapon.
		alien("Quena", 600, treasure, explosion, seeker, 1.5f, 2, down(-1, 1), guided, 1, down(-0.5f, 0, 0.5f));
	}
}
