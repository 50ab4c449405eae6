/*
 * Plays world levels through the host's text commands, then checks the menus that open, the
 * controller's state, the time scale, the music and the saved profile. Each test begins with
 * Level.start, which points PlayerPrefs at a new temp file and starts the host again, so no
 * profile or scene carries over between tests. Input goes through press and key, which both wait
 * 22 frames after the command. The play helper counts 60 frames as two seconds, so a frame is 1/30
 * s and 22 frames is about 0.73 s, just past the menus' 0.7 s delay. The controller's state is
 * read by reflection through state.
 */
using UnityEngine;
using Xunit;
using static Level;

/// <summary>
/// Jobs 16 to 18: the end of a level, losing, pause, help and the exit check, through the level
/// scene as the host builds it; the menus are used by click, touch and key as a player does.
/// </summary>
[Collection("Engine")]
public class LevelMenusTests
{
	/// <summary>Presses at the world point (click, or touch on MOBILE), then lets the menus' 0.7 s input delay pass.</summary>
	static void press(string point, string how = "click")
	{
		Host.command(how + " " + point);
		Level.frames(22);
	}

	/// <summary>
	/// This key hides the key brought in by using static Level, which waits only one frame. A
	/// class's own members win over statically imported ones, so every key call in this class gets
	/// the 22-frame wait.
	/// </summary>
	static void key(string name)
	{
		Host.command("key " + name);
		Level.frames(22);
	}

	/// <summary>
	/// Plays the level to its end: each alien on screen is killed through its own damage path and
	/// the fighter follows the mouse to the treasure it leaves.
	/// </summary>
	static void finish(Controller controller)
	{
		// Stops as soon as the finish menu exists, or after 3000 frames, which is 100 s at 30
		// frames a second.
		for (int frame = 0; frame < 3000 && find<FinishLevelMenu>() == null; frame++)
		{
			// Aliens at y 15 or higher are skipped until they come lower.
			foreach (AlienInfo alien in Level.all<AlienInfo>())
				if (alien.transform.position.y < 15)
					alien.hit(-1);
			// The pointer goes verticalLimitOffset below the treasure because the fighter sits
			// that far above the pointer, which puts the fighter right on the treasure.
			foreach (TreasureInfo treasure in Level.all<TreasureInfo>())
				Host.command("mouse " + treasure.transform.position.x + " " + (treasure.transform.position.y - controller.getFighterInfo().verticalLimitOffset));
			Level.frames(1);
		}
		// Waits out the finish menu's input delay so the next press is not ignored.
		Level.frames(22);
	}

	/// <summary>World 1 level 4 after two seconds of play (past the menus' input delay).</summary>
	static Controller play(params string[] options)
	{
		Controller controller = Level.start(1, 4, null, options);
		Level.frames(60);
		return controller;
	}

	static AudioSource music()
	{
		// Returns null when no source whose name starts with World is found; the pause test relies
		// on that once music is switched off.
		foreach (AudioSource a in Level.all<AudioSource>())
			if (a.name.StartsWith("World"))
				return a;
		return null;
	}

	[Fact]
	public void finishingALevelCreditsAndSavesItsPointsAndNextLevelLoadsTheNextWave()
	{
		// Wave 4 in the profile makes level 4 the current level, so finishing it moves progress on
		// to wave 5.
		Controller controller = Level.start(1, 4, p => p.wave = 4);
		finish(controller);
		ProfileData profile = controller.getProfileData(), saved = new ProfileData();
		int points = controller.getLevelData().levelUpgradePoints;
		Assert.True(points > 0);
		Assert.Equal(ControllerState.LEVEL_FINISHED, state(controller));
		// A new profile starts with 100 points, so the level's points are added on top of them.
		Assert.Equal(100 + points, profile.upgradePoints);
		// A fresh ProfileData loaded from the prefs file shows that the finish was saved, not just
		// held in memory.
		saved.load();
		Assert.Equal(100 + points, saved.upgradePoints);
		Assert.Equal(points, saved.getLevelBestUpgradePoints(1, 4));
		Assert.Equal(5, saved.wave);

		// The finish menu's next button at world point (0, 7) loads level 5 in the same scene,
		// with its points back at 0.
		press("0 7");
		Assert.Null(find<FinishLevelMenu>());
		Assert.Equal(5, controller.getLevelData().level);
		Assert.Equal(ControllerState.PLAYING, state(controller));
		Assert.Equal(0, controller.getLevelData().levelUpgradePoints);
	}

	[Fact]
	public void nextAfterAWorldsLastLevelShowsTheWorldEndAndAfterWorldFoursTheEndStory()
	{
		// Level 20 is world 1's last level; wave 20 makes it the current one.
		Controller controller = Level.start(1, 20, p => p.wave = 20);
		finish(controller);
		press("0 7");
		// Scene 1, where the levels menu lives, replaces the level scene.
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(find<LevelsMenu>().winMusic.isPlaying);
		Assert.Equal(2, controller.getProfileData().world);

		// World 4's last level is 10, so its next button leads to the end story instead of a world
		// end.
		controller = Level.start(4, 10, p => { p.world = 4; p.wave = 10; });
		finish(controller);
		press("0 7");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(find<EndStoryController>());
	}

	[Fact]
	public void losingTheLastFighterShowsTheLooseMenuWhoseRestartReloadsTheLevel()
	{
		Controller controller = play();
		// play() unlocks no other fighter, so this hit kills the last one.
		controller.getFighterInfo().hit(10000);
		// The loose menu is not up after 60 frames but is by 100, so it appears between 2 s and
		// about 3.3 s after the death.
		Level.frames(60);
		Assert.Null(find<LooseMenu>());
		Level.frames(40);
		Assert.NotNull(find<LooseMenu>());
		Assert.Equal(ControllerState.FIGHTER_DIED, state(controller));
		Assert.True(controller.soundConfig.looseMusic.isPlaying);
		// Lets the loose menu's input delay pass before the restart press.
		Level.frames(22);

		// Restart at (0, 6) reloads level 4 with the fighter's full life of 100.
		press("0 6");
		Assert.Null(find<LooseMenu>());
		Assert.Equal(ControllerState.PLAYING, state(controller));
		Assert.Equal(4, controller.getLevelData().level);
		Assert.Equal(100, controller.getFighterInfo().getLife());
	}

	[Fact]
	public void pStopsTimeAndMusicAndThePauseMenuContinuesTogglesMusicAndEffectsAndGoesToTheMainMenu()
	{
		Controller controller = play();
		key("P");
		PauseMenu pause = find<PauseMenu>();
		Assert.Equal(ControllerState.PAUSED, state(controller));
		Assert.Equal(0, Time.timeScale);
		Assert.False(music().isPlaying);
		// With the time scale at 0, this alien must stay in place across the next 10 frames.
		Vector3 alien = Level.all<AlienInfo>()[0].transform.position;
		Level.frames(10);
		Assert.Equal(alien, Level.all<AlienInfo>()[0].transform.position);

		// The music button at (0, -2) toggles. The first press turns music off, and then no World
		// source is found. The second turns it back on, but the music stays silent while the game
		// is paused.
		press("0 -2");
		Assert.False(controller.getAppController().isMusicOn());
		Assert.True(pause.musicOff.activeInHierarchy);
		Assert.Null(music());
		press("0 -2");
		Assert.False(pause.musicOff.activeInHierarchy);
		Assert.False(music().isPlaying);
		press("0 -6");
		Assert.False(controller.getAppController().isEffectsOn());
		Assert.True(pause.effectsOff.activeInHierarchy);
		// The help button also works inside the pause menu, where it shows the first help screen.
		press("9.5 18");
		Assert.True(pause.helpScreenObjects[0].activeInHierarchy);

		// Continue at (0, 6) brings back time and music, and the alien moves again.
		press("0 6");
		Assert.Null(find<PauseMenu>());
		Assert.Equal(ControllerState.PLAYING, state(controller));
		Assert.Equal(1, Time.timeScale);
		Assert.True(music().isPlaying);
		Assert.NotEqual(alien, Level.all<AlienInfo>()[0].transform.position);

		key("P");
		// After a new pause, the button at (0, 2) goes to the main menu in scene 1.
		press("0 2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(find<PlayMenu>());
	}

	[Fact]
	public void hShowsTheHelpMenuOnTheControlsAndItsButtonContinues()
	{
		Controller controller = play();
		key("H");
		HelpMenu help = find<HelpMenu>();
		Assert.Equal(ControllerState.GAME_HELP, state(controller));
		Assert.Equal(0, Time.timeScale);
		GameCameraComponent camera = controller.getGameCameraController();
		// Each help marker must sit where the camera places the control it points at, computed
		// with the same second argument, 135.
		Assert.Equal(camera.getControlPositionVector(controller.weaponsConfig.pauseButtonPosition, 135), help.pauseHelp.position);
		Assert.Equal(camera.getControlPositionVector(controller.weaponsConfig.fighter4Stand, 135), help.fighter4Stand.position);
		Assert.Equal(camera.getControlPositionVector(controller.weaponsConfig.weapon2Position, 135), help.weapon2Position.position);

		// The help button at (9.5, 18) that opened nothing here closes the help menu.
		press("9.5 18");
		Assert.Null(find<HelpMenu>());
		Assert.Equal(ControllerState.PLAYING, state(controller));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void escapeShowsTheExitMenuWhoseFirstButtonContinuesAndSecondQuits()
	{
		Controller controller = play();
		key("Escape");
		Assert.NotNull(find<ExitMenu>());
		Assert.Equal(ControllerState.CHECK_EXIT, state(controller));
		// The first button, at (-6, 0), continues; the second, at (6, 0), ends the host's run.
		press("-6 0");
		Assert.Null(find<ExitMenu>());
		Assert.Equal(ControllerState.PLAYING, state(controller));

		key("Escape");
		press("6 0");
		Assert.True(Host.done);
	}

	[Fact]
	public void onMobileThePauseAndHelpButtonsOpenTheirMenus()
	{
		Controller controller = play("--mobile");
		// On mobile the pause button at (13, 18) and the help button at (9.5, 18) are touched
		// instead of clicked or keyed.
		press("13 18", "touch");
		Assert.NotNull(find<PauseMenu>());
		press("0 6", "touch");
		Assert.Equal(ControllerState.PLAYING, state(controller));
		press("9.5 18", "touch");
		Assert.NotNull(find<HelpMenu>());
		press("9.5 18", "touch");
		Assert.Null(find<HelpMenu>());
		Assert.Equal(ControllerState.PLAYING, state(controller));
	}

	static ControllerState state(Controller controller)
	{
		// Reads the controller's private field named state, so renaming that field breaks every
		// state check in this class.
		return (ControllerState)typeof(Controller).GetField("state", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(controller);
	}
}
