// Part of host/, the stand-in for Unity's scene files: scene 2, the level. Scenes.load has
// already built the camera when it calls build(). The scene holds the Controller with its
// configs and sounds, and the pool of every prefab the level makes (LevelPrefabs, LevelMenus);
// it registers what the level loads by path: the clips the wave files name, the help menu and
// the Help/... hints.
using System.Collections.Generic;
using UnityEngine;

public static class LevelScene
{
	/// <summary>The hints Controller loads by path (Help/...), each shown for 5 s.</summary>
	static readonly string[] HINTS = { "TreasureHelp", "EnergyHelp", "BombHelp", "RocketRainHelp", "plasmaBallsHelp",
		"FlareHelp", "LifeHelp", "PowerUpHelp", "WeaponHelp", "VitalsHelp", "MenuHelp", "FightersHelp" };

	public static void build()
	{
		List<GameObject> prefabs = new List<GameObject>();
		WeaponsConfig weaponsConfig = LevelPrefabs.weapons(prefabs);
		GameData gameData = LevelPrefabs.gameData(prefabs);
		LevelPrefabs.aliens(prefabs);
		prefabs.AddRange(FormationPrefabs.build(name => prefabs.Find(p => p.name == name)));
		LevelMenuData levelMenuData = LevelMenus.build(prefabs, gameData.score.numbers);
		PoolComponent pool = Build.pool(prefabs.ToArray());
		FormationPrefabs.depth(pool);
		LevelMenus.setPool(pool);
		resources();

		GameObject go = Build.sceneObject("Controller");
		SoundConfig sounds = new SoundConfig();
		foreach (System.Reflection.FieldInfo f in typeof(SoundConfig).GetFields())
			f.SetValue(sounds, Build.audio(go, f.Name));
		Build.add<Controller>(go, c =>
		{
			c.weaponsConfig = weaponsConfig;
			c.gameData = gameData;
			c.levelMenuData = levelMenuData;
			c.soundConfig = sounds;
		});
		go.SetActive(true);
	}

	/// <summary>
	/// The paths the wave files name ("Clips/..."), each moving its alien over the screen (x -15..15,
	/// y -20..20), and the hints.
	/// </summary>
	static void resources()
	{
		clip("Down", 10, new[] { 0f, 10 }, new[] { 0f, 0 }, new[] { 24f, -24 });
		clip("Cross", 10, new[] { 0f, 10 }, new[] { -20f, 20 }, new[] { 8f, 8 });
		clip("Swoop", 10, new[] { 0f, 10 }, new[] { -16f, 16 }, new[] { 24f, -24 });
		clip("Hover", 14, new[] { 0f, 2, 12, 14 }, new[] { 0f, 0, 0, 0 }, new[] { 24f, 10, 10, 24 });
		foreach (string hint in HINTS)
		{
			GameObject help = Build.prefab(hint);
			Build.add<HelpTextInfo>(help, h => h.displayTime = 5);
			Resources.register("Help/" + hint, help);
		}
	}

	/// <summary>A clip that moves its object through the points (x[i], y[i]) at times[i], in straight lines.</summary>
	static void clip(string name, float length, float[] times, float[] x, float[] y)
	{
		AnimationClip clip = Build.clip(name, length);
		clip.SetCurve("", typeof(Transform), "localPosition.x", line(times, x));
		clip.SetCurve("", typeof(Transform), "localPosition.y", line(times, y));
		Resources.register("Clips/" + name, clip);
	}

	static AnimationCurve line(float[] times, float[] values)
	{
		Keyframe[] keys = new Keyframe[times.Length];
		for (int i = 0; i < keys.Length; i++)
		{
			keys[i].time = times[i];
			keys[i].value = values[i];
			if (i > 0)
				keys[i].inTangent = keys[i - 1].outTangent = (values[i] - values[i - 1]) / (times[i] - times[i - 1]);
		}
		return new AnimationCurve(keys);
	}
}
