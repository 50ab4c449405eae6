using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts a level as the program does after a world story: the host's boot scene, then
/// AppController.worldStoryToLevel with the world and level to load (scene 2).
/// </summary>
static class Level
{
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
		return (Controller)Object.FindObjectOfType(typeof(Controller));
	}

	/// <summary>Runs n frames; none may meet an error in the scripts.</summary>
	public static void frames(int n)
	{
		Xunit.Assert.DoesNotContain("error:", Host.command("frames " + n));
	}

	public static Sequencer sequencer(Controller controller)
	{
		return (Sequencer)typeof(Controller).GetField("waveSequencer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller);
	}

	public static T[] all<T>() where T : Object
	{
		return (T[])Object.FindObjectsOfType(typeof(T));
	}
}
