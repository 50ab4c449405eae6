using System;
using UnityEngine;

/// <summary>
/// The main menu scene: shows one start menu at a time, taken from the scene's pool, and plays the
/// main menu music. Its start tells the AppController that the scene is up, which picks the first
/// menu.
/// </summary>
[Serializable]
public class StartMenuController : MonoBehaviour
{
	public GameObject playMenu;
	public GameObject optionsMenu;
	public GameObject resetMenu;
	public GameObject creditsMenu;
	public GameObject levelsMenu;
	public GameObject storyController;
	public GameObject endStoryController;
	public AudioSource mainMenuMusic;
	public ControlPosition backButtonPosition;
	public ControlPosition helpButtonPosition;

	private AppController appController;
	private PoolComponent poolComponent;
	private GameCameraComponent gameCameraComponent;
	private InfoComponent currentMenu;

	public virtual void Start()
	{
		appController = (AppController)FindObjectOfType(typeof(AppController));
		gameCameraComponent = (GameCameraComponent)FindObjectOfType(typeof(GameCameraComponent));
		gameCameraComponent.init();
		poolComponent = PoolComponent.getPoolComponent();
		poolComponent.init();
		appController.mainMenuSceneStarted();
	}

	public virtual GameCameraComponent getGameCameraComponent()
	{
		return gameCameraComponent;
	}

	public virtual void mainMenu()
	{
		showMenu(playMenu);
		playMainMenuMusic();
	}

	public virtual void play()
	{
		showMenu(levelsMenu);
		playMainMenuMusic();
	}

	public virtual void options()
	{
		showMenu(optionsMenu);
	}

	public virtual void credits()
	{
		showMenu(creditsMenu);
	}

	public virtual void story()
	{
		stopMainMenuMusic();
		showMenu(storyController);
	}

	public virtual void endStory()
	{
		stopMainMenuMusic();
		showMenu(endStoryController);
	}

	/// <summary>
	/// The reset screen asks to confirm the profile reset that the options menu offered.
	/// </summary>
	public virtual void reset()
	{
		OptionsMenu options = currentMenu as OptionsMenu;
		((ResetMenu)showMenu(resetMenu)).init(options);
	}

	/// <summary>
	/// The levels menu plays the end of the world; the main menu music comes back after it.
	/// </summary>
	public virtual void worldEndAnimation(int world)
	{
		stopMainMenuMusic();
		((LevelsMenu)showMenu(levelsMenu)).worldEndAnimation(world);
	}

	public virtual void music()
	{
		appController.music();
		if (appController.isMusicOn())
			playMainMenuMusic();
		else
			stopMainMenuMusic();
	}

	public virtual void playMainMenuMusic()
	{
		if (appController.isMusicOn() && !mainMenuMusic.isPlaying)
			mainMenuMusic.Play();
	}

	public virtual void stopMainMenuMusic()
	{
		mainMenuMusic.Stop();
	}

	private InfoComponent showMenu(GameObject menu)
	{
		if (currentMenu)
			currentMenu.destroy();
		currentMenu = (InfoComponent)poolComponent.create(menu).GetComponent(typeof(InfoComponent));
		return currentMenu;
	}
}
