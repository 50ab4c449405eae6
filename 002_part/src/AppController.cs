/*
 * Acts as a scene coordinator that persists across scene loads and moves the app from a logo state
 * into scene 1, then between scenes 1, 2 and 3. Before most scene switches it destroys every other
 * scene object, except those with a GameCameraComponent, and spawns a loading screen. The
 * SceneStarted methods then pass requests stored here beforehand (world, level, end story or world
 * end animation) to the controller found in the new scene. It also holds the music and effects
 * toggles and a real-time menu input delay.
 */
using System;
using UnityEngine;

[Serializable]
public class AppController : MonoBehaviour {
	private const float LOGO_WAIT_TIME = 0f;
	private const float INPUT_DELAY = 0.7f;
	public bool lite;
	public PlatformInput platformInput;
	public ProfileData profile;
	public WorldData[] worlds;
	public String quenaMusic;
	public String loadingScreenResource;
	public String logoScreenResource;
	public bool loadProfile;
	public bool startLogo;
	private float logoWaitTime;
	private AppControllerState state;
	private float delayTimeOutStart;
	private int loadWorldEndAnimation;
	private bool loadEndStory;
	public int worldToLoad;
	public int levelToLoad;
	private bool musicOn;
	private bool effectsOn;
	
	public AppController() {
		this.musicOn = true;
		this.effectsOn = true;
	}
	public virtual void Awake() {
		// Keeps this object through every LoadLevel call, so the fields set before a switch are
		// still there when the new scene reports it has started.
		UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
	}
	public virtual void Start() {
		this.state = AppControllerState.LOGO;
		if(this.loadProfile) {
			this.profile.load();
		}
	}
	public virtual void Update() {
		if(this.state == AppControllerState.LOGO && this.startLogo) {
			this.logoWaitTime += UnityEngine.Time.deltaTime;
			// The comparison is strict, so with a wait of 0 the first frame with a positive
			// deltaTime switches state and loads scene 1 without a loading screen.
			if(!(this.logoWaitTime <= LOGO_WAIT_TIME)) {
				this.state = AppControllerState.GAME_START;
				this.mainMenu(false);
			}
		}
	}
	public virtual void reset() {
		this.profile.reset();
	}
	public virtual void loadLevel(int world, int level) {
		this.worldToLoad = world;
		this.levelToLoad = level;
		this.openLoadingScreen();
		// Level 1 loads scene 3 and every other level loads scene 2; worldStoryToLevel also uses
		// scene 2.
		if(level == 1) {
			UnityEngine.Application.LoadLevel(3);
		}
		else {
			UnityEngine.Application.LoadLevel(2);
		}
	}
	public virtual void worldStoryToLevel() {
		this.openLoadingScreen();
		UnityEngine.Application.LoadLevel(2);
	}
	public virtual void lastLevelToEndStory() {
		this.loadEndStory = true;
		this.mainMenu();
	}
	public virtual void worldEndAnimation(int world) {
		this.loadWorldEndAnimation = world;
		this.mainMenu();
	}
	public virtual void mainMenu() {
		this.mainMenu(true);
	}
	private void mainMenu(bool showLoadingScreen) {
		if(showLoadingScreen) {
			this.openLoadingScreen();
		}
		UnityEngine.Application.LoadLevel(1);
	}
	public virtual void mainMenuSceneStarted() {
		Resources.UnloadUnusedAssets();
		this.state = AppControllerState.START_MENU;
		// The end story takes priority. A pending world end animation is used only for worlds 1 to
		// 3 and is then cleared. Any other value falls through to the plain main menu and is left
		// stored.
		if(this.loadEndStory) {
			this.loadEndStory = false;
			((StartMenuController)UnityEngine.Object.FindObjectOfType(typeof(StartMenuController))).endStory();
		}
		else if(this.loadWorldEndAnimation > 0 && this.loadWorldEndAnimation < 4) {
			((StartMenuController)UnityEngine.Object.FindObjectOfType(typeof(StartMenuController))).worldEndAnimation(this.loadWorldEndAnimation);
			this.loadWorldEndAnimation = 0;
		}
		else {
			((StartMenuController)UnityEngine.Object.FindObjectOfType(typeof(StartMenuController))).mainMenu();
		}
	}
	public virtual void levelSceneStarted() {
		Resources.UnloadUnusedAssets();
		this.state = AppControllerState.LEVEL;
		((Controller)UnityEngine.Object.FindObjectOfType(typeof(Controller))).loadNewWave(this.worldToLoad, this.levelToLoad, false);
	}
	public virtual void worldStorySceneStarted() {
		this.state = AppControllerState.WORLD_STORY;
		Resources.UnloadUnusedAssets();
		((WorldStoryController)UnityEngine.Object.FindObjectOfType(typeof(WorldStoryController))).loadStory(this.worldToLoad);
	}
	public virtual void exit() {
		UnityEngine.Application.Quit();
	}
	public virtual ProfileData getProfileData() {
		return this.profile;
	}
	public virtual void openLoadingScreen() {
		// Destroy is deferred to the end of the frame, so these objects are still present while
		// the loading screen is created.
		GameObject[] sceneObjects = UnityEngine.Object.FindObjectsOfType(typeof(GameObject)) as GameObject[];
		foreach(GameObject sceneObject in sceneObjects) {
			if(sceneObject != this.gameObject && sceneObject.GetComponent(typeof(GameCameraComponent)) == null) {
				UnityEngine.Object.Destroy(sceneObject);
			}
		}
		if(!System.String.IsNullOrEmpty(this.loadingScreenResource)) {
			GameObject loadingObject = (GameObject)Resources.Load(this.loadingScreenResource, typeof(GameObject));
			// The loading screen is placed at z = -50.
			GameObject loading = (GameObject)UnityEngine.Object.Instantiate(loadingObject, new Vector3(0, 0, -50), Quaternion.identity);
			LoadingScreenInfo info = (LoadingScreenInfo)loading.GetComponent(typeof(LoadingScreenInfo));
			info.stretch();
		}
	}
	public virtual bool areMenusActive() {
		// For example, if the timer is reset at 10.0 s real time, menus respond only after 10.7 s.
		// Before any reset, the start value is 0, so menus respond only after 0.7 s from startup.
		return (UnityEngine.Time.realtimeSinceStartup - this.delayTimeOutStart) > INPUT_DELAY;
	}
	public virtual void resetMenuDelayTimeOut() {
		this.delayTimeOutStart = UnityEngine.Time.realtimeSinceStartup;
	}
	public virtual void music() {
		// Only the flag flips here; other code reads it through isMusicOn.
		this.musicOn = !this.musicOn;
	}
	public virtual void effects() {
		this.effectsOn = !this.effectsOn;
	}
	public virtual bool isMusicOn() {
		return this.musicOn;
	}
	public virtual bool isEffectsOn() {
		return this.effectsOn;
	}
}
