using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts a level as the program does after a world story: the host's boot scene, then
/// AppController.worldStoryToLevel with the world and level to load (scene 2); plays it with the
/// host's commands.
/// </summary>
static class Level
{
	public static Controller controller;

	public static Controller start(int world, int level, System.Action<ProfileData> profile = null, params string[] options)
	{
		PlayerPrefs.setFile(Path.GetTempFileName());
		Host.start(options);
		frames(2);
		AppController app = (AppController)Object.FindObjectOfType(typeof(AppController));
		profile?.Invoke(app.getProfileData());
		app.worldToLoad = world;
		app.levelToLoad = level;
		app.worldStoryToLevel();
		frames(2);
		return controller = (Controller)Object.FindObjectOfType(typeof(Controller));
	}

	/// <summary>Every fighter and every laser and heat seeker unlocked.</summary>
	public static void unlocked(ProfileData p)
	{
		p.avexState = p.sikornState = p.destroyerState = WeaponState.UNLOCKED;
		p.volLaserState = p.avexLaserState = p.sikornLaserState = p.destroyerLaserState = WeaponState.UNLOCKED;
		p.volHeatSeekerState = p.avexHeatSeekerState = p.sikornHeatSeekerState = p.destroyerHeatSeekerState = WeaponState.UNLOCKED;
	}

	/// <summary>Runs n frames; none may meet an error in the scripts.</summary>
	public static void frames(int n)
	{
		Assert.DoesNotContain("error:", Host.command("frames " + n));
	}

	public static void command(string name, float x, float y)
	{
		Host.command(System.FormattableString.Invariant($"{name} {x} {y}"));
	}

	public static void key(string name)
	{
		Host.command("key " + name);
		frames(1);
	}

	public static FighterInfo fighter { get { return controller.getFighterInfo(); } }

	public static Sequencer sequencer(Controller controller)
	{
		return (Sequencer)typeof(Controller).GetField("waveSequencer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller);
	}

	public static T[] all<T>() where T : Object
	{
		return (T[])Object.FindObjectsOfType(typeof(T));
	}

	/// <summary>The first active object of the type, or null.</summary>
	public static T find<T>() where T : Object
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}

	public static GameObject find(string name)
	{
		return System.Array.Find(all<InfoComponent>(), i => i.name == name + "(Clone)")?.gameObject;
	}

	/// <summary>Steers the fighter onto the power-up of that name as it falls, until it is taken.</summary>
	public static void pickUp(string name)
	{
		bool seen = false;
		for (int i = 0; i < 900; i++)
		{
			GameObject powerUp = find(name);
			if (powerUp)
			{
				seen = true;
				command("mouse", powerUp.transform.position.x, powerUp.transform.position.y - 2);
			}
			else if (seen)
				return;
			frames(1);
		}
		Assert.Fail(name + " was not taken");
	}
}
