/*
 * Drives the start scene through Host commands as a player would. Each test first saves a
 * ProfileData with the chosen world and wave, then starts the program. It then clicks world
 * points, presses keys and advances frames. After each step it checks which menu component find
 * returns, which scene Application.loadedLevel reports, which music plays and what the profile
 * holds, both in memory and saved.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Level;

/// <summary>
/// Jobs 2 to 9: the start, the main menu scene and the world story, played through the host as a
/// player does (click, key, frames).
/// </summary>
[Collection("Engine")]
public class StartMenuTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so each test gets its own empty temporary
	/// PlayerPrefs file and cannot see progress saved by another.
	/// </summary>
	public StartMenuTests()
	{
		PlayerPrefs.setFile(Path.GetTempFileName());
	}

	/// <summary>Starts the program and runs past the menus' 0.7 s input delay.</summary>
	static void start(int world = 1, int wave = 1)
	{
		// The profile is saved before Host.start so that start loads it: with world 2 and wave 5
		// here, getProfileData later returns 2 and 5.
		ProfileData saved = new ProfileData { world = world, wave = wave };
		saved.save();
		Host.start();
		Host.command("frames 25");
	}

	/// <summary>Clicks the world point, then lets the 0.7 s input delay pass.</summary>
	static void click(string point)
	{
		// Tests that must click inside the input delay call Host.command themselves with fewer
		// frames instead of this helper.
		Host.command("click " + point);
		Host.command("frames 25");
	}

	static AppController app { get { return find<AppController>(); } }

	[Fact]
	public void startLoadsTheProfileAndShowsTheMainMenuWithItsMusic()
	{
		start(world: 2, wave: 5);
		Assert.Equal(2, app.getProfileData().world);
		Assert.Equal(5, app.getProfileData().wave);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(find<PlayMenu>());
		Assert.Contains("app START_MENU", Host.command("show"));
		Assert.True(find<StartMenuController>().mainMenuMusic.isPlaying);
	}

	[Fact]
	public void mainMenuButtonsOpenTheirMenusAfterTheInputDelayAndExitQuits()
	{
		start();
		click("0 3");
		Assert.NotNull(find<OptionsMenu>());
		click("-12 -17");
		click("0 -2");
		Assert.NotNull(find<CreditsMenu>());
		click("-12 -17");
		// Only 2 frames pass between opening the levels menu and its back click, so the back click
		// falls inside the delay and is ignored; the Escape key after 25 frames is taken.
		Host.command("click 0 8");
		Host.command("frames 2");
		Host.command("click -12 -17");
		Host.command("frames 1");
		// The levels menu's back came within 0.7 s of the first click: still the levels menu.
		Assert.NotNull(find<LevelsMenu>());
		Host.command("key Escape");
		Host.command("frames 25");
		Assert.NotNull(find<PlayMenu>());
		click("0 -12");
		Assert.NotNull(find<StoryController>());
		click("0 -17");
		click("-12 -17");
		// Host.done stays false through the story and its back click and turns true only with the
		// last click.
		Assert.False(Host.done);
		click("0 -7");
		Assert.True(Host.done);
	}

	[Fact]
	public void aLockedWorldAndLevelAreRefusedAndAnOpenLevelLoadsTheLevelScene()
	{
		start(world: 1, wave: 3);
		click("0 8");
		// The first click leaves no LevelSelectMenu behind: with world 1 saved, that world is
		// refused.
		click("10.5 14");
		Assert.Null(find<LevelSelectMenu>());
		click("-10.5 14");
		LevelSelectMenu levels = find<LevelSelectMenu>();
		Assert.Equal("World1LevelSelectMenu(Clone)", levels.name);
		// This click does not change the scene: the scene index is still 1 until the next click,
		// which loads scene 2 with levelToLoad 3.
		click("5 6");
		Assert.Equal(1, Application.loadedLevel);
		Host.command("click 0 6");
		Host.command("frames 2");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, app.levelToLoad);
	}

	[Fact]
	public void levelOneShowsTheWorldStoryThenLoadsTheLevel()
	{
		start();
		click("0 8");
		click("-10.5 14");
		// Level one of world 1 goes through scene 3 first, with only the first story active. After
		// 160 frames, scene 2 loads with world 1 and level 1.
		Host.command("click -10 6");
		Host.command("frames 3");
		Assert.Equal(3, Application.loadedLevel);
		WorldStoryController story = find<WorldStoryController>();
		Assert.True(story.stories[0].activeInHierarchy);
		Assert.False(story.stories[1].activeInHierarchy);
		Host.command("frames 160");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, app.worldToLoad);
		Assert.Equal(1, app.levelToLoad);
	}

	[Fact]
	public void optionsSwitchMusicAndEffectsAndResetAsksFirst()
	{
		start(world: 2, wave: 4);
		click("0 3");
		click("0 8");
		OptionsMenu options = find<OptionsMenu>();
		Assert.False(app.isMusicOn());
		Assert.True(options.musicOff.activeInHierarchy);
		Assert.False(find<StartMenuController>().mainMenuMusic.isPlaying);
		click("0 -2");
		Assert.False(app.isEffectsOn());
		Assert.True(options.effectsOff.activeInHierarchy);
		click("0 3");
		Assert.NotNull(find<ResetMenu>());
		// Refusing the reset keeps world 2. The second time through, the other answer resets world
		// to 1, both in memory and in the saved file read back by a fresh ProfileData.
		click("5 0");
		Assert.NotNull(find<PlayMenu>());
		Assert.Equal(2, app.getProfileData().world);
		click("0 3");
		click("0 3");
		click("-5 0");
		Assert.NotNull(find<PlayMenu>());
		Assert.Equal(1, app.getProfileData().world);
		ProfileData saved = new ProfileData();
		saved.load();
		Assert.Equal(1, saved.world);
	}

	[Fact]
	public void creditsShowHelpAndGoBack()
	{
		start();
		click("0 -2");
		CreditsMenu credits = find<CreditsMenu>();
		click("12 -17");
		Assert.True(credits.isHelpDisplayed());
		click("12 -17");
		Assert.False(credits.isHelpDisplayed());
		click("-12 -17");
		Assert.NotNull(find<PlayMenu>());
	}

	[Fact]
	public void theStoryEndsByItselfOnTheLevelsMenu()
	{
		start();
		click("0 -12");
		StoryController story = find<StoryController>();
		Assert.True(story.storyMusic.isPlaying);
		Assert.Equal(-300, Camera.main.transform.position.z);
		// Left alone for 3300 frames, the story ends on its own. The camera moves from z -300 to
		// -150 and the main menu music plays again.
		Host.command("frames 3300");
		Assert.NotNull(find<LevelsMenu>());
		Assert.Equal(-150, Camera.main.transform.position.z);
		Assert.True(find<StartMenuController>().mainMenuMusic.isPlaying);
	}

	[Fact]
	public void aFinishedWorldEndsOnTheLevelsMenuAndTheLastOneAfterTheEndStory()
	{
		start(world: 2);
		// worldEndAnimation(1) opens the levels menu with win music. The first guard of
		// worldObjects[0] is gone after 100 frames and the guard explosion plays.
		app.worldEndAnimation(1);
		Host.command("frames 2");
		LevelsMenu levels = find<LevelsMenu>();
		Assert.True(levels.winMusic.isPlaying);
		Assert.True(levels.worldObjects[0].gaurds[0].activeInHierarchy);
		Host.command("frames 100");
		Assert.False(levels.worldObjects[0].gaurds[0].activeInHierarchy);
		Assert.True(levels.guardExplodeEffect.isPlaying);
		Host.command("frames 150");
		Assert.True(find<StartMenuController>().mainMenuMusic.isPlaying);

		// The end story activates its second object only after about 310 frames. The click after
		// that returns to the levels menu, where the guard of worldObjects[3] is removed in the
		// same way.
		app.lastLevelToEndStory();
		Host.command("frames 2");
		EndStoryController end = find<EndStoryController>();
		Assert.False(end.activateObjects[1].@object.activeInHierarchy);
		Host.command("frames 310");
		Assert.True(end.activateObjects[1].@object.activeInHierarchy);
		click("0 -17");
		levels = find<LevelsMenu>();
		Assert.True(levels.worldObjects[3].gaurds[0].activeInHierarchy);
		Host.command("frames 100");
		Assert.False(levels.worldObjects[3].gaurds[0].activeInHierarchy);
	}
}
