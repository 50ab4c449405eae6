// Part of host/, the stand-in for Unity's scene files: scene 0 (the boot scene: AppController and
// the camera), the Resources prefabs the code loads by path, and the dispatch of the scenes that
// Application.LoadLevel asks for: 1 main menu (StartMenuScene), 2 level (LevelScene), 3 world
// story (WorldStoryScene). Every scene has its own camera, as each Unity scene does.
using System;
using UnityEngine;

public static class Scenes
{
	public const string LOADING_SCREEN = "LoadingScreen";
	public const string QUENA_MUSIC = "Music/Quena";
	/// <summary>Levels of worlds 1 to 4 (ProfileData's W0..W3_NUMBER_OF_LEVELS).</summary>
	public static readonly int[] LEVELS = { 20, 20, 20, 10 };

	/// <summary>Scene 0, then scene n whenever Application.LoadLevel(n) asks for it.</summary>
	public static void boot(bool mobile)
	{
		// A portrait screen: with orthographicSize 20 the camera shows x -15..15, y -20..20.
		Screen.width = 768;
		Screen.height = 1024;
		resources();
		camera();
		GameObject go = Build.sceneObject("AppController");
		Build.add<AppController>(go, app =>
		{
			app.profile = new ProfileData { index = 0 };
			app.loadProfile = true;
			app.startLogo = true;
			app.platformInput = mobile ? PlatformInput.MOBILE : PlatformInput.PC;
			app.worlds = new WorldData[LEVELS.Length];
			for (int w = 0; w < LEVELS.Length; w++)
				app.worlds[w] = new WorldData
				{
					background = "Backgrounds/World" + (w + 1),
					music = "Music/World" + (w + 1),
					wavesUpgradePoints = Array.ConvertAll(new int[LEVELS[w]], p => 100)
				};
			app.quenaMusic = QUENA_MUSIC;
			app.loadingScreenResource = LOADING_SCREEN;
		});
		go.SetActive(true);
		Application.sceneLoader = load;
	}

	public static void load(int scene)
	{
		camera();
		if (scene == 1)
			StartMenuScene.build();
		else if (scene == 2)
			LevelScene.build();
		else if (scene == 3)
			WorldStoryScene.build();
	}

	/// <summary>The camera tagged "MainCamera": orthographic, with the GameCameraComponent.</summary>
	public static void camera()
	{
		GameObject go = Build.sceneObject("Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -150);
		Build.add<Camera>(go, c => c.orthographicSize = 20);
		Build.add<GameCameraComponent>(go, g =>
		{
			g.designWidth = 26.757812f;
			g.designFontScreenWidth = 768;
		});
		go.SetActive(true);
	}

	/// <summary>What the code loads by path: loading screen, world backgrounds and music.</summary>
	static void resources()
	{
		GameObject loading = Build.prefab("LoadingScreen");
		GameObject picture = Build.child(loading, "Picture");
		Build.add<LoadingScreenInfo>(loading, l => l.background = picture.transform);
		Resources.register(LOADING_SCREEN, loading);
		for (int w = 1; w <= LEVELS.Length; w++)
		{
			GameObject background = Build.prefab("World" + w + "Background");
			GameObject stars = Build.child(background, "Stars");
			Build.add<BackgroundInfo>(background, b => b.objectsToStretch = new[] { stars.transform });
			Resources.register("Backgrounds/World" + w, background);
			music("Music/World" + w, "World" + w + "Music");
		}
		music(QUENA_MUSIC, "QuenaMusic");
	}

	static void music(string path, string name)
	{
		GameObject go = Build.prefab(name);
		Build.add<AudioSource>(go);
		Resources.register(path, go);
	}
}
