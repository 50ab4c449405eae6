/*
 * Shows the level-failed screen. reset shows the world label and level number from the level data,
 * then init checks whether the profile can afford an upgrade and hides the upgrade line. While an
 * upgrade is available, Update blinks that line every half second. Inputs 0–3 restart the level,
 * go to the main menu, open the upgrades or toggle help, and each navigation action closes help
 * first.
 */
using UnityEngine;

[System.Serializable]
public class LooseMenu : PausedLevelMenuInfo
{
	public GameObject upgradeLine;
	public NumberInfo levelNumberInfo;
	public GameObject[] worldTexts;
	
	private bool upgradeAvailable;
	private float blinkTime = 0;
	
	override public void reset(InfoComponent original) 
	{
		base.reset(original);
    
    LevelData levelData = controller.getLevelData();
    // world is 1-based, so world 2 shows worldTexts[1].
    for(int i = 0; i < worldTexts.Length; i++) worldTexts[i].SetActive(levelData.world - 1 == i);
    levelNumberInfo.setNumber(levelData.level, NumberAlign.CENTER, 0.7f);
    
    init();
	}
	
  virtual public void init()
  {
    var profileData = appController.getProfileData();
    upgradeAvailable = profileData.upgradeAvailable(controller.gameData);
    blinkTime = 0;
    upgradeLine.SetActive(false);
  }
  
  override public void Update()
  {
    base.Update();
    if(upgradeAvailable)
	  {
	    blinkTime += Time.deltaTime;
	    if(blinkTime > 0.5f)
	    {
  	    blinkTime -= 0.5f;
        upgradeLine.SetActive(!upgradeLine.activeInHierarchy);
	    }
  	}
  }
  
	override public void processInput(int index)
	{
		switch(index)
		{
			case 0:
			  restartLevel();
			break;
			
			case 1:
			  mainmenu();
			break;
			
			case 2:
			  upgrade();
			break;
			
			case 3:
			  displayHelp(!helpDisplayed);
			break;
		}
	}

	virtual public void restartLevel()
	{
	  if(helpDisplayed) displayHelp(false);
	  controller.restartLevel();
	}
	
	virtual public void mainmenu()
	{
	  if(helpDisplayed) displayHelp(false);
	  controller.mainmenu();
	}
	
	virtual public void upgrade()
	{
	  if(helpDisplayed) displayHelp(false);
	  controller.upgrade();
	}
	
	override public void backButtonAction()
	{
	  mainmenu();
	}
}
