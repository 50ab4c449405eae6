// Part of host/, the stand-in for Unity's scene files: scene 1, the main menu. StartMenuController
// shows one menu at a time from the scene's pool; each menu prefab holds its LocalAreaInfo areas
// in the order its processInput reads them, inside the camera's view (x -15..15, y -20..20).
// Blank placeholder art: only the objects the menus switch on and off.
using UnityEngine;

public static class StartMenuScene
{
	/// <summary>Where StartMenuInfo puts the back button and the menus their help button.</summary>
	public static readonly ControlPosition BACK = Build.position(ControlLocation.LEFT_BOTTOM, 3, 3);
	public static readonly ControlPosition HELP = Build.position(ControlLocation.RIGHT_BOTTOM, -3, 3);

	public static void build()
	{
		GameObject[] worlds = new GameObject[Scenes.LEVELS.Length];
		for (int w = 0; w < worlds.Length; w++)
			worlds[w] = levelSelectMenu(w + 1, Scenes.LEVELS[w]);
		GameObject play = playMenu(), options = optionsMenu(), reset = resetMenu(), credits = creditsMenu();
		GameObject levels = levelsMenu(worlds), story = storyController(), endStory = endStoryController();
		Build.pool(play, options, reset, credits, levels, story, endStory, worlds[0], worlds[1], worlds[2], worlds[3]);
		GameObject go = Build.sceneObject("StartMenuController");
		Build.add<StartMenuController>(go, s =>
		{
			s.playMenu = play;
			s.optionsMenu = options;
			s.resetMenu = reset;
			s.creditsMenu = credits;
			s.levelsMenu = levels;
			s.storyController = story;
			s.endStoryController = endStory;
			s.mainMenuMusic = Build.audio(go, "MainMenuMusic");
			s.backButtonPosition = BACK;
			s.helpButtonPosition = HELP;
		});
		go.SetActive(true);
	}

	static LocalAreaInfo button(GameObject menu, string name, float x, float y)
	{
		return Build.area(menu, name, x, y, 10, 4);
	}

	static GameObject inactive(GameObject parent, string name)
	{
		GameObject go = Build.child(parent, name);
		go.SetActive(false);
		return go;
	}

	/// <summary>The back button, placed by StartMenuInfo at BACK.</summary>
	static LocalAreaInfo back(GameObject menu, StartMenuInfo info)
	{
		LocalAreaInfo area = Build.area(menu, "Back", 0, 0, 4, 3);
		info.back = area.transform;
		return area;
	}

	/// <summary>The help button (the menu places it at HELP) and the help screen it toggles.</summary>
	static LocalAreaInfo help(GameObject menu, MenuInfo info)
	{
		info.helpScreenObjects = new[] { inactive(menu, "HelpScreen") };
		return Build.area(menu, "Help", 0, 0, 4, 3);
	}

	static GameObject playMenu()
	{
		GameObject p = Build.prefab("PlayMenu");
		Build.add<PlayMenu>(p).areas = new[]
		{
			button(p, "Play", 0, 8), button(p, "Options", 0, 3), button(p, "Credits", 0, -2),
			button(p, "Exit", 0, -7), button(p, "Story", 0, -12)
		};
		return p;
	}

	static GameObject optionsMenu()
	{
		GameObject p = Build.prefab("OptionsMenu");
		OptionsMenu m = Build.add<OptionsMenu>(p);
		LocalAreaInfo music = button(p, "Music", 0, 8), effects = button(p, "Effects", 0, -2), helpButton = help(p, m);
		m.musicOff = Build.child(music.gameObject, "MusicOff");
		m.effectsOff = Build.child(effects.gameObject, "EffectsOff");
		m.help = helpButton.gameObject;
		m.areas = new[] { music, button(p, "Reset", 0, 3), effects, back(p, m), helpButton, button(p, "Details", 0, -7) };
		return p;
	}

	static GameObject resetMenu()
	{
		GameObject p = Build.prefab("ResetMenu");
		Build.add<ResetMenu>(p).areas = new[] { Build.area(p, "Reset", -5, 0, 8, 4), Build.area(p, "Cancel", 5, 0, 8, 4) };
		return p;
	}

	static GameObject creditsMenu()
	{
		GameObject p = Build.prefab("CreditsMenu");
		CreditsMenu m = Build.add<CreditsMenu>(p);
		LocalAreaInfo helpButton = help(p, m);
		m.help = helpButton.gameObject;
		m.areas = new[] { back(p, m), helpButton };
		Build.text(p, "Names");
		return p;
	}

	/// <summary>
	/// Areas 0-3 choose a world (on its planet), 4 back, 5-8 the planets (back while their world is
	/// open), 9 help.
	/// </summary>
	static GameObject levelsMenu(GameObject[] worlds)
	{
		GameObject p = Build.prefab("LevelsMenu");
		LevelsMenu m = Build.add<LevelsMenu>(p);
		LocalAreaInfo[] areas = new LocalAreaInfo[10];
		m.worldObjects = new LevelsMenuWorldObjects[worlds.Length];
		for (int w = 0; w < worlds.Length; w++)
		{
			LocalAreaInfo planet = Build.area(p, "Planet" + (w + 1), -10.5f + 7 * w, 14, 6, 6);
			GameObject guards = Build.child(planet.gameObject, "Guards");
			areas[w] = Build.area(planet.gameObject, "World" + (w + 1), 0, 0, 6, 6);
			areas[5 + w] = planet;
			m.worldObjects[w] = new LevelsMenuWorldObjects
			{
				menuGO = worlds[w],
				planet = planet.gameObject,
				flash = Build.child(planet.gameObject, "Flash"),
				textButton = Build.child(planet.gameObject, "TextButton"),
				freeText = Build.child(planet.gameObject, "FreeText"),
				text = Build.child(planet.gameObject, "Text"),
				gaurdsGroup = guards,
				gaurds = new[] { Build.child(guards, "Guard1", -2, -2), Build.child(guards, "Guard2", 2, -2) }
			};
		}
		areas[4] = back(p, m);
		areas[9] = help(p, m);
		m.help = areas[9].gameObject;
		m.areas = areas;
		m.cloudsGO = Build.child(p, "Clouds");
		m.smallPlanetsGO = Build.child(p, "SmallPlanets");
		m.winMusic = Build.audio(p, "WinMusic");
		m.guardExplodeEffect = Build.audio(p, "GuardExplodeEffect");
		m.alienExplosionPrefab = Build.prefab("AlienExplosion");
		Build.add<InfoComponent>(m.alienExplosionPrefab);
		return p;
	}

	/// <summary>Areas 0 to levels-1 start a level, area levels toggles help.</summary>
	static GameObject levelSelectMenu(int world, int levels)
	{
		GameObject p = Build.prefab("World" + world + "LevelSelectMenu");
		LevelSelectMenu m = Build.add<LevelSelectMenu>(p);
		m.numberOfLevels = levels;
		m.progressBarWorldWidth = 3;
		m.areas = new LocalAreaInfo[levels + 1];
		m.lockObjects = new GameObject[levels];
		m.numberObjects = new GameObject[levels];
		m.progressBars = new Transform[levels];
		for (int i = 0; i < levels; i++)
		{
			m.areas[i] = Build.area(p, "Level" + (i + 1), -10 + 5 * (i % 5), 6 - 5 * (i / 5), 4, 4);
			m.lockObjects[i] = Build.child(m.areas[i].gameObject, "Lock");
			m.numberObjects[i] = Build.child(m.areas[i].gameObject, "Number");
			m.progressBars[i] = Build.child(m.areas[i].gameObject, "Progress", 0, -1.5f).transform;
		}
		m.areas[levels] = help(p, m);
		m.help = m.areas[levels].gameObject;
		return p;
	}

	/// <summary>Area 0 skips the story; the text scrolls up.</summary>
	static GameObject storyController()
	{
		GameObject p = Build.prefab("StoryController");
		StoryController m = Build.add<StoryController>(p);
		m.storyMusic = Build.audio(p, "StoryMusic");
		m.areas = new[] { Build.area(p, "Skip", 0, 0, 6, 3) };
		m.skipButton = m.areas[0].transform;
		m.skipButtonPosition = Build.position(ControlLocation.BOTTOM_CENTER, 0, 3);
		m.storyText = Build.add<StoryText>(Build.text(p, "StoryText", 0, -20), t => t.speed = 0.5f);
		return p;
	}

	/// <summary>Area 0 continues to the main menu; its parts appear at their times.</summary>
	static GameObject endStoryController()
	{
		GameObject p = Build.prefab("EndStoryController");
		EndStoryController m = Build.add<EndStoryController>(p);
		Build.add<AudioSource>(p);
		m.areas = new[] { Build.area(p, "Continue", 0, 0, 6, 3) };
		m.continueButton = m.areas[0].transform;
		m.continueButtonPosition = Build.position(ControlLocation.BOTTOM_CENTER, 0, 3);
		m.activateObjects = new ESActivateObject[3];
		for (int i = 0; i < 3; i++)
			m.activateObjects[i] = new ESActivateObject { @object = Build.child(p, "EndStory" + (i + 1)), startTime = 10 * i };
		return p;
	}
}
