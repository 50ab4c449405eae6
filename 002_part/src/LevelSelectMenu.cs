/*
 * Level selection screen. reset records each progress bar's resting x, then init shows a lock or a
 * number for each level and sizes a mastery bar from upgrade points. processInput starts the
 * chosen level through the LevelsMenu given to init, or toggles help. init must follow reset,
 * since bars are placed relative to the recorded positions.
 */
using UnityEngine;


[System.Serializable]
public class LevelSelectMenu : StartMenuInfo {

	public GameObject[] lockObjects, numberObjects;
	public Transform[] progressBars;
	public float progressBarWorldWidth;

	public GameObject help;

	public int numberOfLevels;

	private LevelsMenu levelsMenu; 

	private float[] originalProgressBarPositionX;


	override public void reset(InfoComponent original){
		base.reset(original);

		// Resting x positions are captured on each reset, and init offsets bars from these, so
		// repeated init calls do not drift.
		originalProgressBarPositionX = new float[progressBars.Length];
		for(int i=0;i<numberOfLevels;i++)
			originalProgressBarPositionX[i] = progressBars[i].localPosition.x;

		//help
		GameCameraComponent gameCamera = (GameCameraComponent)FindObjectOfType(typeof(GameCameraComponent));
		if(help)
			help.transform.position = gameCamera.getControlPositionVector(startMenuController.helpButtonPosition,help.transform.position.z);

	}

	virtual public void init(LevelsMenu levelsMenu, int level, int[] worldUpgradePoints, int[] maxWorldUpgradePoints){
		this.levelsMenu = levelsMenu;

		for(int i=0;i<numberOfLevels;i++){
			
			// level is the count of unlocked levels: with level 3, indices 0 to 2 show numbers and
			// 3 onward show locks.
			if(i>=level){
				lockObjects[i].SetActive(true);
				numberObjects[i].SetActive(false);
			}
			else{
				lockObjects[i].SetActive(false);
				numberObjects[i].SetActive(true);
			}

			//set mastery progress bars
			float progress;
			// Levels past the end of the max array, or with a zero maximum, get zero progress,
			// which avoids dividing by zero.
			if(i >= maxWorldUpgradePoints.Length || maxWorldUpgradePoints[i] == 0)
				progress = 0;
			else
				progress = (worldUpgradePoints[i]*1.0f)/maxWorldUpgradePoints[i];

			if(progress <= 0){
				progressBars[i].localPosition = new Vector3(originalProgressBarPositionX[i] - progressBarWorldWidth/2, progressBars[i].localPosition.y, progressBars[i].localPosition.z);
				progressBars[i].localScale = new Vector3( 0, progressBars[i].localScale.y, progressBars[i].localScale.z);
			}
			else if(progress >= 1){
				progressBars[i].localPosition = new Vector3(originalProgressBarPositionX[i], progressBars[i].localPosition.y, progressBars[i].localPosition.z);
				progressBars[i].localScale = new Vector3( 1, progressBars[i].localScale.y, progressBars[i].localScale.z);
			}
			else{
				// Scaling shrinks the bar about its centre, so it is shifted left by half the lost
				// width to keep its left edge fixed; with width 2 and progress 0.25 the shift is
				// 2*0.75/2 = 0.75.
				progressBars[i].localPosition = new Vector3(originalProgressBarPositionX[i] - progressBarWorldWidth*(1-progress)/2, progressBars[i].localPosition.y, progressBars[i].localPosition.z);
				progressBars[i].localScale = new Vector3( progress, progressBars[i].localScale.y, progressBars[i].localScale.z);
			}
		}

	}

	override public void clean(){
		base.clean();
		levelsMenu = null;
	}

	override public void processInput(int index){

		// Area indices 0 to numberOfLevels-1 map to levels 1 to numberOfLevels; any other area
		// toggles help.
		if(index >= 0 && index < numberOfLevels)
			startLevel(index+1);
		else
			displayHelp (!helpDisplayed);
	}

	virtual public void startLevel(int level){
		if(helpDisplayed)
			displayHelp (false);

		// Only levels whose number object is showing can start, so a click on a locked level just
		// closes help.
		if(numberObjects[level-1].activeInHierarchy)
			levelsMenu.startLevel(level);
	}

}
