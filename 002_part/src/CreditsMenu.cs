/*
 * Credits screen: input area 0 returns to the main menu and area 1 toggles help. Each reset places
 * the help object at the camera's control position for the help button, keeping its own z.
 */
using UnityEngine;


[System.Serializable]
public class CreditsMenu : StartMenuInfo {

	public GameObject help;

	override public void reset(InfoComponent original){
		base.reset(original);

		//help
		GameCameraComponent gameCamera = (GameCameraComponent)FindObjectOfType(typeof(GameCameraComponent));
		help.transform.position = gameCamera.getControlPositionVector(startMenuController.helpButtonPosition,help.transform.position.z);

	}

	override public void processInput(int index){
		switch(index){
			case 0:
				mainMenu();
				break;
			case 1:
				displayHelp(!helpDisplayed);
				break;
		}
	}

	virtual public void mainMenu(){
		// Help is hidden first so its overlay does not stay active once the main menu is shown.
		if(helpDisplayed)
			displayHelp(false);
		startMenuController.mainMenu();
	}


}
