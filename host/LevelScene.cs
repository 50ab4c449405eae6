// Part of host/, the stand-in for Unity's scene files: scene 2, the level. Scenes.load has
// already built the camera when it calls build().
using UnityEngine;

public static class LevelScene
{
	public static void build()
	{
	}
}
