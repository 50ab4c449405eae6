using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The world story scene: shows the story of the world about to be played for storyTime seconds,
/// then goes on to the level.
/// </summary>
[Serializable]
public class WorldStoryController : MonoBehaviour
{
	/// <summary>
	/// One scene object per world, world 1 first.
	/// </summary>
	public GameObject[] stories;
	public float storyTime;

	private AppController appController;

	public virtual void Start()
	{
		appController = (AppController)FindObjectOfType(typeof(AppController));
		appController.worldStorySceneStarted();
	}

	public virtual void loadStory(int world)
	{
		for (int i = 0; i < stories.Length; i++)
			stories[i].SetActive(i == world - 1);
		StartCoroutine(storyRoutine());
	}

	public virtual IEnumerator storyRoutine()
	{
		yield return new WaitForSeconds(storyTime);
		appController.worldStoryToLevel();
	}
}
