/*
 * Shows the help overlay over a paused level. reset places the pause and vitals hints, four
 * fighter stands and four weapon markers at screen positions from the controller's weapons config,
 * using the scene's camera component. Update advances the listed particle systems by the real-time
 * delta from the base class, so they animate even though the level is paused. It can also close
 * the overlay after a timeout set with setTimeOut. Input 0 and the back button both resume play.
 */
using UnityEngine;

[System.Serializable]
public class HelpMenu : PausedLevelMenuInfo
{
	public Transform pauseHelp;
	public Transform vitalsHelp;
	
  public Transform fighter1Stand;
  public Transform fighter2Stand;
  public Transform fighter3Stand;
  public Transform fighter4Stand;
  
  public Transform weapon1Position;
  public Transform weapon2Position;
  public Transform weapon3Position;
  public Transform weapon4Position;
  
  public ParticleSystem[] particleSystemsToAnimate;
  
  private bool timeOutEnabled = false;
  private float timeOutTime;
	
	override public void reset(InfoComponent original)
	{
    base.reset(original);
    // The scene is searched on every reset, and a GameCameraComponent must exist or the lines
    // below throw.
    GameCameraComponent cameraComp = (GameCameraComponent)FindObjectOfType(typeof(GameCameraComponent));
    pauseHelp.position = cameraComp.getControlPositionVector(controller.weaponsConfig.pauseButtonPosition, pauseHelp.position.z);
    vitalsHelp.position = cameraComp.getControlPositionVector(controller.weaponsConfig.lifeAndEnergyBarPosition, vitalsHelp.position.z);
    
    fighter1Stand.position = cameraComp.getControlPositionVector(controller.weaponsConfig.fighter1Stand, fighter1Stand.position.z);
    fighter2Stand.position = cameraComp.getControlPositionVector(controller.weaponsConfig.fighter2Stand, fighter1Stand.position.z);
    fighter3Stand.position = cameraComp.getControlPositionVector(controller.weaponsConfig.fighter3Stand, fighter1Stand.position.z);
    fighter4Stand.position = cameraComp.getControlPositionVector(controller.weaponsConfig.fighter4Stand, fighter1Stand.position.z);
    
    weapon1Position.position = cameraComp.getControlPositionVector(controller.weaponsConfig.weapon1Position, weapon1Position.position.z);
    weapon2Position.position = cameraComp.getControlPositionVector(controller.weaponsConfig.weapon2Position, weapon2Position.position.z);
    weapon3Position.position = cameraComp.getControlPositionVector(controller.weaponsConfig.weapon3Position, weapon3Position.position.z);
    weapon4Position.position = cameraComp.getControlPositionVector(controller.weaponsConfig.weapon4Position, weapon4Position.position.z);
    
    // A timeout from an earlier showing is cleared, so setTimeOut has to be called after reset to
    // take effect.
    timeOutEnabled = false;
	}
	
	override public void Update()
	{
	  base.Update();
	  
	  // timeOutTime is measured against time, the real seconds since reset. So setTimeOut(3)
	  // closes the overlay about 3 s after it opened, not 3 s after the call.
	  if(timeOutEnabled && time > timeOutTime)
	  {
	    timeOutEnabled = false;
	    continuePlaying();
	  }
	  
	  // Simulate with withChildren and restart both false advances each listed system by dtTime
	  // only.
	  for(var i = 0; i < particleSystemsToAnimate.Length; i++) particleSystemsToAnimate[i].Simulate(dtTime, false, false);
	}
	
	virtual public void setTimeOut(float timeOut)
	{
	  timeOutEnabled = true;
	  timeOutTime = timeOut;
	}
  
	override public void processInput(int index)
	{
		switch(index)
		{
			case 0:
			  continuePlaying();
			break;
		}
	}

	virtual public void continuePlaying()
	{
	  controller.continuePlaying();
	}
	
	override public void backButtonAction()
	{
	  continuePlaying();
	}
}
