// Part of host/, the stand-in for Unity's scene files: scene 3, the world story. One story object
// per world, each with its scrolling text; WorldStoryController shows the world's one for
// storyTime seconds, then the level loads.
using UnityEngine;

public static class WorldStoryScene
{
	public static void build()
	{
		GameObject go = Build.sceneObject("WorldStoryController");
		Build.add<WorldStoryController>(go, c =>
		{
			c.storyTime = 5;
			c.stories = new GameObject[Scenes.LEVELS.Length];
			for (int w = 0; w < c.stories.Length; w++)
			{
				c.stories[w] = Build.child(go, "World" + (w + 1) + "Story");
				Build.add<StoryText>(Build.child(c.stories[w], "World" + (w + 1) + "StoryText", 0, -10), t => t.speed = 1);
			}
		});
		go.SetActive(true);
	}
}
