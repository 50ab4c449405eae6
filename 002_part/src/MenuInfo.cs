/*
 * Base for menus driven by mouse or touch. Each frame, Update either animates a linear move
 * started by move, or runs the help timeout. While not moving, it hit-tests clicks or touches
 * against areas and forwards the first matching index to processInput, and it routes Escape to
 * backButtonActionHandler. Subclasses override processInput and backButtonAction. reset hides
 * help, clears the disabled flags and looks up the AppController that the input paths rely on.
 */
using UnityEngine;


[System.Serializable]
public class MenuInfo : StretchInfoComponent {
	public LocalAreaInfo[] areas;
	public GameObject[] helpScreenObjects;
	
	protected bool helpDisplayed;
	
	protected AppController appController;
	protected bool[] disabledInput;

	protected bool moving;
	protected Vector2 deltaPosition;
	protected float moveTime;

	private Vector2 originalPosition;
	private float t;

	private bool helpTimeOutEnabled;
	private float helpTimeOutTime;
	
	override public void reset(InfoComponent original){
		base.reset(original);
		
		displayHelp(false);

		// disabledInput is sized from areas on the first reset and only cleared afterwards; an
		// entry set to true makes that area ignore input.
		if(disabledInput == null)
			disabledInput = new bool[areas.Length];
		for(int i=0;i<disabledInput.Length;i++)
			disabledInput[i] = false;
		
		appController = (AppController)FindObjectOfType(typeof(AppController));

		helpTimeOutEnabled = false;
	}

	override public void clean(){
		appController = null;
	}

	/// <summary>
	/// Starts a move by (deltaX, deltaY) over time seconds from the current position; while another
	/// move runs, it returns false and ignores the request.
	/// </summary>
	virtual public bool move(float deltaX, float deltaY, float time) {
		if(!moving){
			t = 0;
			moveTime = time;
			moving = true;
			deltaPosition.Set(deltaX, deltaY);
			originalPosition.x = myTransform.position.x;
			originalPosition.y = myTransform.position.y;
			return true;
		}
		else
			return false;
	}

	override public void Update () {
		if(moving){
			// t runs from 0 to 1 over moveTime; at t=0.5 with delta (4,0) the menu sits 2 units
			// right of its start.
			t+=Time.deltaTime/moveTime;

			// On the last frame the position is set to start plus the full delta, so an overshoot
			// of t past 1 is not applied.
			if(t>=1){
				Vector3 position = myTransform.position;
				position.x = originalPosition.x + deltaPosition.x;
				myTransform.position = position;
				position = myTransform.position;
				position.y = originalPosition.y + deltaPosition.y;
				myTransform.position = position;

				moving = false;
			}
			else{
				Vector3 position = myTransform.position;
				position.x = originalPosition.x + deltaPosition.x*t;
				myTransform.position = position;
				position = myTransform.position;
				position.y = originalPosition.y + deltaPosition.y*t;
				myTransform.position = position;
			}
		}
		else{
			
			if(helpDisplayed && helpTimeOutEnabled){
				helpTimeOutTime -= Time.deltaTime;
				if(helpTimeOutTime <= 0){
					helpTimeOutEnabled = false;
					displayHelp(false);
				}
			}
			
			//if the app is active
			if(appController != null && appController.areMenusActive())
				switch(appController.platformInput){
					case PlatformInput.PC:
						processPcInput();
						break;	
					case PlatformInput.MOBILE:
						processMobileInput();
						break;
				}
			
			
			if(Input.GetKeyUp (KeyCode.Escape))
				backButtonActionHandler();
		}
	}

	virtual public void processPcInput() {

		if(Input.GetMouseButtonDown(0)){
				
			Vector3 newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Areas are checked in array order and only the first hit is handled, so earlier
			// entries win where areas overlap.
			for(int i=0;i<areas.Length;i++)
				if(!disabledInput[i] && areas[i].gameObject.activeInHierarchy && areas[i].pointInArea(newPosition.x, newPosition.y)){
					appController.resetMenuDelayTimeOut();
					processInput(i);
					break;
				}
		}

	}

	virtual public void processMobileInput() {

		Touch[] touches = Input.touches;
		int touchCount = Input.touchCount;
		Touch touch;
		Vector3 newPosition = new Vector3();

		// Each touch present this frame is tested on its own, so two touches can trigger two areas
		// in one frame.
		for(int j=0;j<touchCount;j++){

			touch = touches[j];
			newPosition.Set(touch.position.x, touch.position.y, 0);
			newPosition = Camera.main.ScreenToWorldPoint(newPosition);

			for(int i=0;i<areas.Length;i++)
				if(!disabledInput[i] && areas[i].gameObject.activeInHierarchy && areas[i].pointInArea(newPosition.x, newPosition.y)){
					appController.resetMenuDelayTimeOut();
					processInput(i);
					break;
				}
		}
	}

	virtual public void processInput(int index){
	}

	virtual public void backButtonAction(){
	}
	
	virtual public void displayHelp(bool display){
		// Hiding help cancels any pending timeout, so a later display without a timeout does not
		// auto-hide.
		if(!display)
			helpTimeOutEnabled = false;

		helpDisplayed = display;
		for(int i=0;i<helpScreenObjects.Length;i++)
			helpScreenObjects[i].SetActive(display);
	}

	/// <summary>
	/// Shows help that Update hides after timeOut seconds; passing false just hides it.
	/// </summary>
	virtual public void displayHelp(bool display, float timeOut){
		if(display){
			helpTimeOutEnabled = true;
			helpTimeOutTime = timeOut;
		}

		displayHelp(display);
	}
	
	virtual public bool isHelpDisplayed(){
		return helpDisplayed;
	}

	/// <summary>
	/// Back first closes help if it is open; only the next press reaches the subclass's
	/// backButtonAction.
	/// </summary>
	virtual public void backButtonActionHandler(){
		if(helpDisplayed)
			displayHelp(false);
		else
			backButtonAction();
	}
	
}
