/*
 * Pause screen. reset sets the music-off and effects-off icons from the app controller's settings.
 * Inputs 0–4 resume, go to the main menu, toggle music, toggle effects or toggle help, and each
 * action closes help first if it is open.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : PausedLevelMenuInfo
{
	public GameObject musicOff;
	public GameObject effectsOff;
	
	override public void reset(InfoComponent original) 
	{
		base.reset(original);
    musicOff.SetActive(!appController.isMusicOn());
    effectsOff.SetActive(!appController.isEffectsOn());
	}
  
	override public void processInput(int index)
	{
		switch(index)
		{
			case 0:
			  continuePlaying();
			break;
			
			case 1:
			  mainmenu();
			break;
			
			case 2:
			  music();
			break;
			
			case 3:
			  effects();
			break;
			
			case 4:
			  displayHelp(!helpDisplayed);
			break;
		}
	}

	virtual public void continuePlaying()
	{
	  if(helpDisplayed) displayHelp(false);
	  controller.continuePlaying();
	}
	
	virtual public void mainmenu()
	{
	  if(helpDisplayed) displayHelp(false);
	  controller.mainmenu();
	}
	    
  virtual public void music()
  {
    if(helpDisplayed) displayHelp(false);
    appController.music();
    musicOff.SetActive(!appController.isMusicOn());
    // When music is switched back on, the track is started and paused at once, so it stays silent
    // while the pause screen is up.
    if(appController.isMusicOn()) {
      controller.playMusic();
      controller.pauseMusic();
    }
    else controller.stopMusic();
    
  }
    
  virtual public void effects()
  {
    if(helpDisplayed) displayHelp(false);
    appController.effects();
    effectsOff.SetActive(!appController.isEffectsOn());
  }
  
  override public void backButtonAction()
  {
    mainmenu();
  }
}
