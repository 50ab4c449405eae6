// Stand-in for Unity's Resources, TextAsset, PlayerPrefs, Application and Debug for this project.
//   Resources.Load(path, type): an object the host registered under the path
//     (Resources.register), else, for TextAsset, the text of the file <root>/<path>.<any
//     extension>. root is the folder 002_part/Resources, found by walking up from the program's
//     folder and the current folder; the host may set it.
//   PlayerPrefs keeps ints in memory; Save() writes them to the file named by the environment
//     variable PLAYER_PREFS (default "player.prefs" in the current folder), which is read at the
//     first access. PlayerPrefs.setFile(path) points it at another file and forgets what it held.
//   Application.LoadLevel(n): at the end of the frame every scene object not kept by
//     DontDestroyOnLoad goes, loadedLevel becomes n and the host's sceneLoader(n) builds the scene.
//     Application.Quit sets isQuit.
//   Debug.Log writes to standard error, as Unity writes its log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public sealed class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static string rootFolder;

		/// <summary>The folder that text resources are read from (002_part/Resources).</summary>
		public static string root
		{
			get { return rootFolder ?? (rootFolder = find(AppContext.BaseDirectory) ?? find(Directory.GetCurrentDirectory())); }
			set { rootFolder = value; }
		}

		static string find(string folder)
		{
			for (DirectoryInfo d = new DirectoryInfo(folder); d != null; d = d.Parent)
			{
				string candidate = Path.Combine(d.FullName, "002_part", "Resources");
				if (Directory.Exists(candidate))
					return candidate;
			}
			return null;
		}

		/// <summary>Makes Load(path, ...) give o (a prefab, clip, ...).</summary>
		public static void register(string path, Object o) { registered[path] = o; }

		public static Object Load(string path, Type type)
		{
			if (registered.TryGetValue(path, out Object o) && type.IsInstanceOfType(o))
				return o;
			if (!type.IsAssignableFrom(typeof(TextAsset)) || root == null)
				return null;
			string folder = Path.GetDirectoryName(Path.Combine(root, path));
			if (!Directory.Exists(folder))
				return null;
			foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			return null;
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string file;

		/// <summary>Reads from and saves to this file from now on; what was held is forgotten.</summary>
		public static void setFile(string path)
		{
			file = path;
			values = null;
		}

		static Dictionary<string, int> held
		{
			get
			{
				if (values != null)
					return values;
				values = new Dictionary<string, int>();
				file = file ?? Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "player.prefs";
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int tab = line.LastIndexOf('\t');
						if (tab > 0)
							values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1), CultureInfo.InvariantCulture);
					}
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return held.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { held[key] = value; }

		/// <summary>Writes every key to the file, one "key TAB value" a line.</summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in held)
				lines.Add(p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}
	}

	public static class Application
	{
		/// <summary>Set by the host: builds scene n after LoadLevel(n) has cleared the old one.</summary>
		public static Action<int> sceneLoader;
		public static int loadedLevel;
		/// <summary>Set by Quit; the host ends its run.</summary>
		public static bool isQuit;
		static int pendingLevel = -1;

		public static void LoadLevel(int level) { pendingLevel = level; }
		public static void Quit() { isQuit = true; }

		internal static void loadPending()
		{
			if (pendingLevel < 0)
				return;
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in GameObject.all.ToArray())
				if (!g.destroyed && g.transform.parentT == null && !g.isPrefab && !g.kept)
					Engine.destroyNow(g);
			loadedLevel = level;
			sceneLoader?.Invoke(level);
		}

		internal static void reset()
		{
			sceneLoader = null;
			loadedLevel = 0;
			isQuit = false;
			pendingLevel = -1;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
