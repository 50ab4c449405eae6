using UnityEngine;

//________________________________________________
public class PlayMenu : StartMenuInfo 
{
	/// <summary>
	/// Shown and hidden together as one group by hideObjects and showObjects.
	/// </summary>
	public GameObject[] objectsToHide;

	//________________________________________________
	public override void processInput( int index )
	{
		// Button indexes 0 to 4 map to play, options, credits, exit and story; other indexes are
		// ignored.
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
	public override void hideObjects()
	{
		foreach( GameObject objectToHide in objectsToHide )
			objectToHide.SetActive( false );
	}
	
	//________________________________________________
	public override void showObjects()
	{
		foreach( GameObject objectToHide in objectsToHide )
			objectToHide.SetActive( true );
	}
		
	//________________________________________________
	public override void play()
	{
		startMenuController.play();
	}
	
	//________________________________________________
	public override void options()
	{
		startMenuController.options();
	}
	
	//________________________________________________
	public override void credits()
	{
		startMenuController.credits();
	}
	
	//________________________________________________
	public override void exit()
	{
		appController.exit();
	}
	
	//________________________________________________
	public override void story()
	{
		startMenuController.story();
	}
	
	//________________________________________________
	public override void backButtonAction()
	{
		startMenuController.mainMenu();
	}
}
