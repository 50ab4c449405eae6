// host/: the start of the program and the stand-in for Unity's player. It builds scene 0 and,
// when Application.LoadLevel asks, scenes 1 to 3 (Scenes.cs), runs frames of 1/30 s and reads a
// player's commands, one a line, from standard input:
//   frames N    runs N frames
//   click X Y   the mouse at world point X,Y (through Camera.main), its button down on the next frame
//   mouse X Y   the mouse at world point X,Y
//   touch X Y   a tap: a touch begins at world point X,Y on the next frame and ends there on the frame after
//   key NAME    the KeyCode NAME (A, Escape, ...) released on the next frame
//   show        prints the scene (see show)
//   quit        ends the run; Application.Quit does too
// Start option: --mobile (PlatformInput.MOBILE; PC otherwise). Errors thrown by the game's
// scripts are printed after the command that met them.
// Tests run it in-process: Host.start(options), then Host.command(line) returns what it printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public const float FRAME = 1 / 30f;
	/// <summary>Set by quit and by Application.Quit.</summary>
	public static bool done;

	public static void Main(string[] args)
	{
		start(args);
		Console.WriteLine("commands: frames N, click X Y, mouse X Y, touch X Y, key NAME, show, quit");
		string line;
		while (!done && (line = Console.ReadLine()) != null)
			Console.Write(command(line));
	}

	/// <summary>A fresh engine with scene 0 built; nothing has run yet.</summary>
	public static void start(params string[] options)
	{
		Engine.reset();
		done = false;
		Scenes.boot(Array.IndexOf(options, "--mobile") >= 0);
	}

	/// <summary>Runs one command line and returns what it printed.</summary>
	public static string command(string line)
	{
		StringWriter o = new StringWriter();
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
				case "":
					break;
				case "frames":
					for (int i = int.Parse(w[1]); i > 0 && !done; i--)
					{
						Engine.frame(FRAME);
						if (Application.isQuit)
						{
							done = true;
							o.WriteLine("Application.Quit: the program ends");
						}
					}
					break;
				case "click":
					Input.setMousePosition(screen(w));
					Input.pressMouseButton();
					break;
				case "mouse":
					Input.setMousePosition(screen(w));
					break;
				case "touch":
					Vector3 s = screen(w);
					Input.addTouch(new Touch { fingerId = 0, phase = TouchPhase.Began, position = new Vector2(s.x, s.y) });
					break;
				case "key":
					Input.releaseKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
					break;
				case "show":
					show(o);
					break;
				case "quit":
					done = true;
					break;
				default:
					o.WriteLine("unknown command: " + line);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			o.WriteLine("bad command: " + line);
		}
		foreach (Exception e in Engine.errors)
			o.WriteLine("error: " + e.GetType().Name + ": " + e.Message + " " + firstLine(e.StackTrace));
		Engine.errors.Clear();
		return o.ToString();
	}

	static string firstLine(string text)
	{
		return text == null ? "" : text.Trim().Split('\n')[0].Trim();
	}

	/// <summary>The screen point of the world point X,Y of the command, through Camera.main.</summary>
	static Vector3 screen(string[] w)
	{
		Vector3 world = new Vector3(number(w[1]), number(w[2]), 0);
		return Camera.main.WorldToScreenPoint(world);
	}

	static float number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// scene N
	/// object NAME X Y Z COMPONENTS     each active object with a component of the game
	/// area INDEX X Y W H MENU/NAME [off] each active LocalAreaInfo: its index in the areas of the
	///                                  active menu that holds it (- when none), centre and size;
	///                                  off while the menu refuses it
	/// number HOLDER/NAME N              each active NumberInfo: the number its digits show (- none)
	/// leds MENU 0110                   each active menu with leds: which are lit
	/// shop STATE fighter F weapon W    the open upgrade shop's state and selection
	/// score S points P life L energy E state C app A effects on|off music M
	/// </summary>
	public static void show(TextWriter o)
	{
		o.WriteLine("scene " + Application.loadedLevel);
		Assembly game = typeof(AppController).Assembly;
		List<GameObject> objects = new List<GameObject>();
		Dictionary<GameObject, List<string>> parts = new Dictionary<GameObject, List<string>>();
		foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
			if (b.GetType().Assembly == game)
			{
				if (!parts.ContainsKey(b.gameObject))
				{
					objects.Add(b.gameObject);
					parts[b.gameObject] = new List<string>();
				}
				parts[b.gameObject].Add(b.GetType().Name);
			}
		foreach (GameObject g in objects)
			o.WriteLine("object " + g.name + " " + point(g.transform.position) + " " + string.Join(",", parts[g]));
		HashSet<LocalAreaInfo> held = new HashSet<LocalAreaInfo>();
		foreach (MenuInfo m in UnityEngine.Object.FindObjectsOfType(typeof(MenuInfo)))
			for (int i = 0; m.areas != null && i < m.areas.Length; i++)
				if (held.Add(m.areas[i]) && m.areas[i].gameObject.activeInHierarchy)
					area(o, i.ToString(), m.areas[i], m.name, off(m, i) ? " off" : "");
		foreach (LocalAreaInfo a in UnityEngine.Object.FindObjectsOfType(typeof(LocalAreaInfo)))
			if (!held.Contains(a))
				area(o, "-", a, a.transform.parent ? a.transform.parent.name : "", "");
		figures(o);
		Controller controller = (Controller)UnityEngine.Object.FindObjectOfType(typeof(Controller));
		AppController app = (AppController)UnityEngine.Object.FindObjectOfType(typeof(AppController));
		LevelData level = controller ? controller.getLevelData() : null;
		FighterInfo fighter = controller ? controller.getFighterInfo() : null;
		List<string> music = new List<string>();
		foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)))
			if (a.isPlaying)
				music.Add(a.name);
		o.WriteLine("score " + (level != null ? level.levelUpgradePoints.ToString() : "-")
			+ " points " + (app ? app.getProfileData().upgradePoints.ToString() : "-")
			+ " life " + (fighter ? fighter.getLife().ToString() : "-")
			+ " energy " + (fighter ? fighter.getEnergy().ToString() : "-")
			+ " state " + (controller ? field(controller, "state") : "-")
			+ " app " + (app ? field(app, "state") : "-")
			+ " effects " + (app ? (app.isEffectsOn() ? "on" : "off") : "-")
			+ " music " + (music.Count > 0 ? string.Join(",", music) : "-"));
	}

	/// <summary>The numbers, leds and shop selection a screen shows.</summary>
	static void figures(TextWriter o)
	{
		foreach (NumberInfo n in UnityEngine.Object.FindObjectsOfType(typeof(NumberInfo)))
		{
			SortedList<float, int> digits = new SortedList<float, int>();
			foreach (Transform t in n.transform)
				for (int d = 0; d < n.numbers.Length; d++)
					if (t.gameObject.activeInHierarchy && t.name == n.numbers[d].name + "(Clone)")
						digits[t.localPosition.x] = d;
			o.WriteLine("number " + (n.transform.parent ? n.transform.parent.name + "/" : "") + n.name + " " + (digits.Count > 0 ? string.Concat(digits.Values) : "-"));
		}
		foreach (MenuInfo m in UnityEngine.Object.FindObjectsOfType(typeof(MenuInfo)))
			if (m.GetType().GetField("onLeds") != null)
				o.WriteLine("leds " + m.name + " " + string.Concat(Array.ConvertAll((GameObject[])m.GetType().GetField("onLeds").GetValue(m), l => l.activeInHierarchy ? "1" : "0")));
		TotalUpgradeMenu shop = (TotalUpgradeMenu)UnityEngine.Object.FindObjectOfType(typeof(TotalUpgradeMenu));
		if (shop)
			o.WriteLine("shop " + field(shop, "state") + " fighter " + field(shop, "selectedFighter") + " weapon " + field(shop, "selectedWeapon"));
	}

	static void area(TextWriter o, string index, LocalAreaInfo a, string holder, string off)
	{
		Vector3 p = a.transform.position;
		string size = a.type == AreaType.CIRCLE ? "r" + number(a.radius) : number(a.width) + "x" + number(a.height);
		o.WriteLine("area " + index + " " + number(p.x + a.offset.x) + " " + number(p.y + a.offset.y) + " " + size + " " + holder + "/" + a.name + off);
	}

	/// <summary>Whether the menu refuses the input of that area for now (MenuInfo.disabledInput).</summary>
	static bool off(MenuInfo m, int i)
	{
		bool[] disabled = (bool[])typeof(MenuInfo).GetField("disabledInput", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m);
		return disabled != null && i < disabled.Length && disabled[i];
	}

	/// <summary>A private field's value, as Unity's inspector would show it.</summary>
	static string field(object o, string name)
	{
		return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o).ToString();
	}

	static string point(Vector3 p)
	{
		return number(p.x) + " " + number(p.y) + " " + number(p.z);
	}

	static string number(float f)
	{
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
