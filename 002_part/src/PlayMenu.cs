/*
 * Main menu screen that forwards inputs 0 to 4 to play, options, credits, exit and story; exit
 * goes to appController, the rest to startMenuController. hideObjects and showObjects switch every
 * object in objectsToHide off or on together and are not called from processInput. The back action
 * returns to the main menu.
 */
using UnityEngine;

//________________________________________________
public class PlayMenu : StartMenuInfo 
{
	public GameObject[] objectsToHide;

	//________________________________________________
	public override void processInput( int index )
	{
		// Indexes outside 0 to 4 fall through the switch and are ignored.
		switch( index )
		{
			case 0: 
				play();				
				break;
			case 1: 
				options();				
				break;
			case 2: 
				credits();				
				break;
			case 3: 
				exit();				
				break;
			case 4:
				story();
				break;   
		}
	}
	
	//________________________________________________
	public virtual void hideObjects()
	{
		foreach( GameObject objectToHide in objectsToHide )
			objectToHide.SetActive( false );
	}
	
	//________________________________________________
	public virtual void showObjects()
	{
		foreach( GameObject objectToHide in objectsToHide )
			objectToHide.SetActive( true );
	}
		
	//________________________________________________
	public virtual void play()
	{
		startMenuController.play();
	}
	
	//________________________________________________
	public virtual void options()
	{
		startMenuController.options();
	}
	
	//________________________________________________
	public virtual void credits()
	{
		startMenuController.credits();
	}
	
	//________________________________________________
	public virtual void exit()
	{
		appController.exit();
	}
	
	//________________________________________________
	public virtual void story()
	{
		startMenuController.story();
	}
	
	//________________________________________________
	public override void backButtonAction()
	{
		startMenuController.mainMenu();
	}
}
