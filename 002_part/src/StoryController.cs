/*
 * Story screen that sets the camera up for the story, plays its animations slowed down, and after
 * a fixed time hands over to play. reset moves the camera to z -300 with its own background
 * colour, sets child animations to speed 0.411, places the skip button and starts music if it is
 * on; clean puts the camera back at z -150 with a black background. Update raises animation speed
 * to 1 once and ends the story by itself, while skip and the back button end it early.
 */
using UnityEngine;

//________________________________________________
public class StoryController : StartMenuInfo 
{
	public AudioSource storyMusic;
	public Transform skipButton;
	public ControlPosition skipButtonPosition;
    public StoryText storyText; 

	private float time;
	private bool animationSpeedUpdated;
	
	//________________________________________________
	public override void reset( InfoComponent original )
	{     
       base.reset( original );
       
       GameCameraComponent gameCamera = startMenuController.getGameCameraComponent();
	 	gameCamera.init();
	 	gameCamera.camera.transform.position = new Vector3( gameCamera.camera.transform.position.x, gameCamera.camera.transform.position.y, -300f );
	 	gameCamera.camera.backgroundColor = new Color( 15 / 255f, 0, 25 / 255f, gameCamera.camera.backgroundColor.a );
	 	time = 0;
	 	animationSpeedUpdated = false;
		updateAnimationSpeed ( 0.411f );
		skipButton.transform.position = gameCamera.getControlPositionVector( skipButtonPosition, skipButton.transform.position.z );
		if( appController.isMusicOn() ) 
			storyMusic.Play();
        storyText.reset();
	}
	
	//________________________________________________
	public override void processInput( int index )
	{
		switch( index )
		{
			case 0: 
				skip();
				break;
		}
	}
	
	//________________________________________________
	public virtual void skip()
	{
		storyMusic.Stop();
		startMenuController.play();
	}
	
	//________________________________________________
	public override void Update()
	{
		base.Update();
		
		time += Time.deltaTime;
		// time is in seconds; animationSpeedUpdated limits the speed change to one call once 73
		// seconds have passed.
		if( !animationSpeedUpdated && time > 73f ) 
		{
			animationSpeedUpdated = true;
			updateAnimationSpeed ( 1f );
		}
		if( time > 108f ) 
		{
			storyMusic.Stop();
			startMenuController.play();
		}
	}
	
	//________________________________________________
	public override void clean()
	{
		GameCameraComponent gameCamera = startMenuController.getGameCameraComponent();
	 	gameCamera.camera.transform.position = new Vector3( gameCamera.camera.transform.position.x, gameCamera.camera.transform.position.y, -150f );
		gameCamera.camera.backgroundColor = Color.black;
	}
	
	//________________________________________________
 	public virtual void updateAnimationSpeed( float speed )
	{
		// Only Animation components on active children are found, as GetComponentsInChildren
		// without includeInactive skips inactive ones.
		foreach( Animation animation in gameObject.GetComponentsInChildren( typeof( Animation ) ) )
	 		foreach( AnimationState state in animation )
				state.speed = speed;
	}
	
	//________________________________________________
	public override void backButtonAction()
	{
		skip();
	}
}
