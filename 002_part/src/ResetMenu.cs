/*
 * Confirmation screen for resetting: input 0 resets the app and returns to the main menu, while
 * input 1 or the back action returns without resetting. init stores an OptionsMenu reference that
 * clean releases.
 */
using UnityEngine;

//________________________________________________
public class ResetMenu : StartMenuInfo 
{
	/// <summary>
	/// Held only between init and clean; no other member here reads it.
	/// </summary>
	private OptionsMenu optionsMenu;

	//________________________________________________
	public virtual void init( OptionsMenu optionsMenu )
	{
		this.optionsMenu = optionsMenu;
	}
	
	//________________________________________________
	public override void clean() 
	{
		base.clean();
		optionsMenu = null;
	}
	
	//________________________________________________
	public override void processInput( int index )
	{
		switch( index )
		{
			case 0: 
				reset();
				break;
			case 1: 
				cancelReset();
				break;
		}
	}
	
	//________________________________________________
	public virtual void cancelReset()
	{
			startMenuController.mainMenu();
	}
	
	//________________________________________________
	public virtual void reset()
	{
		appController.reset();
		startMenuController.mainMenu();
	}
	
	//________________________________________________
	public override void backButtonAction()
	{
		cancelReset();
	}
}
