/*
 * Shows the results screen after a finished level. reset reads the level data from the controller
 * and shows the world label, the level number, the points earned, the previous best and the gain
 * over it. It then calls init, which shows the profile's total points and checks whether an
 * upgrade can be bought. While an upgrade is available, Update blinks the upgrade line. Inputs 0–3
 * go to the next level, the main menu, the upgrades, or toggle help, and each navigation action
 * closes help first.
 */
using UnityEngine;

[System.Serializable]
public class FinishLevelMenu : PausedLevelMenuInfo
{
	public GameObject upgradeLine;
	public NumberInfo levelNumberInfo;
	public NumberInfo levelUpgradePointsNumberInfo;
	public NumberInfo previousBestUpgradePointsNumberInfo;
	public NumberInfo newUpgradePointsNumberInfo;
	public NumberInfo totalUpgradePointsNumberInfo;
	public GameObject[] worldTexts;
	
	private bool upgradeAvailable;
	private float blinkTime = 0;
	
	override public void reset(InfoComponent original) 
	{
		base.reset(original);
    
    LevelData levelData = controller.getLevelData();
    // world is 1-based, so world 2 shows only worldTexts[1]. A world outside the array's range
    // shows no label.
    for(int i = 0; i < worldTexts.Length; i++) worldTexts[i].SetActive(levelData.world - 1 == i);
    levelNumberInfo.setNumber(levelData.level, NumberAlign.CENTER, 0.7f);
    levelUpgradePointsNumberInfo.setNumber(levelData.levelUpgradePoints, NumberAlign.LEFT, 0.8f);
    previousBestUpgradePointsNumberInfo.setNumber(levelData.previousBestUpgradePoints, NumberAlign.LEFT, 0.8f);
    // The gain over the previous best is clamped at zero: 120 earned against a best of 150 shows
    // 0, not -30.
    var newUpgradePoints = levelData.levelUpgradePoints - levelData.previousBestUpgradePoints;
    newUpgradePoints = newUpgradePoints >= 0 ? newUpgradePoints : 0;
    newUpgradePointsNumberInfo.setNumber(newUpgradePoints, NumberAlign.LEFT, 0.8f);
    
    init();
	}
	
  virtual public void init()
  {
    var profileData = appController.getProfileData();
    totalUpgradePointsNumberInfo.setNumber(profileData.upgradePoints, NumberAlign.LEFT, 0.8f);
    upgradeAvailable = profileData.upgradeAvailable(controller.gameData);
    // The blink restarts with the line hidden, so the line first appears just over 0.5 s after
    // init.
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
  	    // Subtracting instead of zeroing keeps the leftover time, so the on/off rhythm holds
  	    // across uneven frames.
  	    blinkTime -= 0.5f;
        upgradeLine.SetActive(!upgradeLine.activeInHierarchy);
	    }
  	}
  }
  
  virtual public bool isUpgradeAvailable()
  {
    return upgradeAvailable;
  }
  
	override public void processInput(int index)
	{
		switch(index)
		{
			case 0:
			  nextLevel();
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

	virtual public void nextLevel()
	{
	  if(helpDisplayed) displayHelp(false);
	  controller.nextLevel();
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
