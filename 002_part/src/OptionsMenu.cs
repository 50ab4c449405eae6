/*
 * Options screen that maps five inputs to music, reset, effects, main menu and help, keeping the
 * musicOff and effectsOff markers in step with the app's settings. reset( original ) sets both
 * markers when the menu opens and places the help button, and the music and effects handlers
 * refresh their marker right after toggling. Each handler first closes any open help.
 */
using UnityEngine;

//________________________________________________
public class OptionsMenu : StartMenuInfo 
{
	public GameObject musicOff;
	public GameObject effectsOff;
	public GameObject help;
	public GameObject detailsCheck;
	public GameObject detailsCross;
	

	//________________________________________________
	public override void reset( InfoComponent original )
	{
        base.reset( original );

		musicOff.SetActive( !appController.isMusicOn() );
		effectsOff.SetActive( !appController.isEffectsOn() );	
		
		GameCameraComponent gameCamera = (GameCameraComponent)FindObjectOfType( typeof( GameCameraComponent ) );
		help.transform.position = gameCamera.getControlPositionVector( startMenuController.helpButtonPosition, help.transform.position.z );
	}
	
	//________________________________________________
	public override void processInput( int index )
	{
		switch( index )
		{
			case 0: 
				music();
				break;
			case 1: 
				// Calls the parameterless reset overload, which hands off to startMenuController,
				// not the pooled reset( original ).
				reset();
				break;
			case 2: 
				effects();
				break;
			case 3:
				mainMenu();
				break;
			case 4:
				displayHelp( !helpDisplayed );
				break;
            case 5:
                break;
		}
	}
	
	//________________________________________________
	public virtual void reset()
	{
		if( helpDisplayed )
			displayHelp( false );

		startMenuController.reset();
	}
	
	//________________________________________________
	public virtual void mainMenu()
	{
		if( helpDisplayed )
			displayHelp( false );
			
		startMenuController.mainMenu();
	}
	
	//________________________________________________
	public virtual void music()
	{
		if( helpDisplayed )
			displayHelp( false );
			
		startMenuController.music();
		musicOff.SetActive( !appController.isMusicOn() );
	}
	
	//________________________________________________
	public virtual void effects()
	{
		if( helpDisplayed )
			displayHelp( false );
			
		// Effects are toggled on appController directly, while music goes through
		// startMenuController.
		appController.effects();
		effectsOff.SetActive( !appController.isEffectsOn() );
	}
}
