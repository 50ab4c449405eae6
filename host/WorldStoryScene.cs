// Part of host/, the stand-in for Unity's scene files: scene 3, the world story.
using UnityEngine;

public static class WorldStoryScene
{
	public static void build()
	{
	}
}
