// Part of host/, the stand-in for Unity's scene files: scene 1, the main menu.
using UnityEngine;

public static class StartMenuScene
{
	public static void build()
	{
	}
}
