/*
 * Base for the start-screen menus that, on each pooled reset, finds the StartMenuController in the
 * scene and places the optional back button at its backButtonPosition through the game camera,
 * with clean dropping the controller reference.
 */
using UnityEngine;

//________________________________________________
public class StartMenuInfo : MenuInfo 
{
	public Transform back;

	protected StartMenuController startMenuController;

	//________________________________________________
	public override void reset( InfoComponent original )
	{
        base.reset( original );

		startMenuController = (StartMenuController)FindObjectOfType( typeof( StartMenuController ) );
		if( back != null )
			back.transform.position = startMenuController.getGameCameraComponent().getControlPositionVector( startMenuController.backButtonPosition, back.transform.position.z );
	}

	//________________________________________________
	public override void clean() 
	{
		startMenuController = null;
	}
}
