using UnityEngine;
using Xunit;
using static Level;

/// <summary>
/// Jobs 19 and 20: the upgrade shop as the host builds it, used with clicks and keys as a player
/// does; the level's end is reached by the project's own Controller calls. Panels slide 0.5 s (up to
/// three times one after the other) and menus take input 0.7 s after the last one: each input is
/// followed by 60 frames.
/// </summary>
[Collection("Engine")]
public class ShopTests
{
	static void input(string command)
	{
		Assert.DoesNotContain("error:", Host.command(command));
		Level.frames(60);
	}

	static void click(string point)
	{
		input("click " + point);
	}

	static ProfileData profile { get { return find<AppController>().getProfileData(); } }

	/// <summary>Finishes the level the controller plays and opens the shop from FinishLevelMenu.</summary>
	static Controller finishAndShop(Controller controller)
	{
		Level.frames(30);
		controller.levelFinished();
		Level.frames(25);
		click("0 -1");
		Assert.NotNull(find<TotalUpgradeMenu>());
		return controller;
	}

	[Fact]
	public void fromTheFinishMenuUpgradesAreBoughtRefusedSoldAFighterIsSoldAndTheNextLevelPlaysWithThem()
	{
		Controller controller = finishAndShop(Level.start(1, 1, p => { p.avexState = WeaponState.UNLOCKED; p.upgradePoints = 130; }));
		// The shop opens on the best unlocked fighter, Avex, with what it would sell for.
		string shown = Host.command("show");
		Assert.Contains("shop WEAPON_SELECT fighter Avex241", shown);
		Assert.Contains("number Avex/Price 300", shown);
		click("-12 -6");                        // Avex's bullet: warhead, propellant, load booster
		Assert.Contains("leds WarheadMenu(Clone) 100", Host.command("show"));
		click("-6 5");                          // buy the warhead (80)
		shown = Host.command("show");
		Assert.Contains("points 50 ", shown);
		Assert.Contains("leds WarheadMenu(Clone) 110", shown);
		Assert.Contains("number WarheadMenu(Clone)/Price 160", shown);
		click("-6 5");                          // 160 is more than 50: refused
		Assert.Equal(50, profile.upgradePoints);
		Assert.Equal(WeaponLevel.UPGRADE_1, profile.avexBulletDamageLevel);
		click("6 5");                           // sold back
		Assert.Equal(130, profile.upgradePoints);
		Assert.Equal(WeaponLevel.STANDARD, profile.avexBulletDamageLevel);

		input("key Escape");                    // back to the weapons, the sell panel below
		click("0 -18");                         // sell Avex through SellMenu
		Assert.Equal(430, profile.upgradePoints);
		Assert.Equal(WeaponState.LOCKED, profile.avexState);
		click("-10.5 -4");                      // Vol, then its vitals: life 50
		click("12 -11");
		Assert.Contains("shop VITALS_UPGRADE fighter Vol105", Host.command("show"));
		click("-6 0");
		Assert.Equal(1, profile.volLifeLevel);
		Assert.Equal(380, profile.upgradePoints);

		click("11 13");                         // exit: back to the finish menu
		Assert.Null(find<TotalUpgradeMenu>());
		Assert.Contains("number FinishLevelMenu(Clone)/TotalPoints 380", Host.command("show"));
		Assert.Contains("state LEVEL_FINISHED", Host.command("show"));
		click("0 6");                           // next level: Vol with the bought life
		Level.frames(30);
		Assert.Contains("life 150 ", Host.command("show"));
		Assert.Equal(2, controller.getLevelData().level);
		controller.fighterDied();               // no sold Avex comes in: the level is lost
		Level.frames(100);
		Assert.Contains("state FIGHTER_DIED", Host.command("show"));
	}

	[Fact]
	public void fromTheLooseMenuALaserAndAFighterAreUnlockedTheLaserSoldBackAndTheRestartPlaysWithTheFighterAndItsUpgrade()
	{
		Controller controller = Level.start(1, 1, p => p.upgradePoints = 400);
		Level.frames(30);
		controller.fighterDied();               // Vol was the only fighter
		Level.frames(100);
		click("0 -2");                          // LooseMenu: upgrade
		Assert.Contains("shop WEAPON_SELECT fighter Vol105", Host.command("show"));
		click("-6 -11");                        // Vol's laser is locked: 100 to unlock
		Assert.Contains("number WeaponLockedMenu(Clone)/Price 100", Host.command("show"));
		click("0 -15");
		Assert.Equal(WeaponState.UNLOCKED, profile.volLaserState);
		Assert.Contains("shop WEAPON_UPGRADE fighter Vol105 weapon LASER", Host.command("show"));
		input("key Escape");                    // back: the sell panel offers the laser
		Assert.Contains("number VolLz/Price 100", Host.command("show"));
		click("0 -18");
		Assert.Equal(WeaponState.LOCKED, profile.volLaserState);
		Assert.Equal(400, profile.upgradePoints);
		click("-3.5 1");                        // Avex is locked: 300 to unlock
		click("0 -10");
		Assert.Equal(WeaponState.UNLOCKED, profile.avexState);
		Assert.Equal(100, profile.upgradePoints);
		Assert.Contains("shop WEAPON_SELECT fighter Avex241", Host.command("show"));
		click("-12 -6");                        // Avex's bullet: the warhead for 80
		click("-6 5");
		Assert.Equal(WeaponLevel.UPGRADE_1, profile.avexBulletDamageLevel);

		input("key Escape");                    // back to the weapons, the fighters, then leaves
		input("key Escape");
		input("key Escape");
		Assert.Null(find<TotalUpgradeMenu>());
		Assert.Contains("state FIGHTER_DIED", Host.command("show"));
		click("0 6");                           // restart: the level starts with Avex
		Level.frames(30);
		Assert.Equal(FighterType.Avex241, controller.getFighterInfo().type);
		Assert.Equal(15, controller.getFighterInfo().getBulletDamage());
	}

	[Fact]
	public void aRunThatFinishesAndBuysIsLoadedAndShownByTheNextRunOfTheProgram()
	{
		finishAndShop(Level.start(1, 1, p => p.upgradePoints = 100));
		click("-12 -11");                       // Vol's bullet: the warhead for 50
		click("-6 5");
		int points = profile.upgradePoints;

		Host.start();                           // the program again, on the same PlayerPrefs file
		Level.frames(25);
		Assert.Contains("app START_MENU", Host.command("show"));
		Assert.Contains("points " + points + " ", Host.command("show"));
		Assert.Equal(WeaponLevel.UPGRADE_1, profile.volBulletDamageLevel);
		Assert.Equal(2, profile.wave);
	}
}
