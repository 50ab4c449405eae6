/*
 * Asks whether to unlock a weapon. init stores the owning TotalUpgradeMenu and the cost, shows the
 * cost, and shows the enabled button only if the profile has enough points. Input 0 starts the
 * unlock coroutine, but only when the check at init passed.
 */
using UnityEngine;

[System.Serializable]
public class LockedMenu : LevelMenuInfo
{
	public NumberInfo numberInfo;
  public GameObject unlockEnabled;
  public GameObject unlockDisabled;
	
	private int unlockUpgradePointsNeeded;
	private TotalUpgradeMenu totalUpgradeMenu;
  private bool canUnlock;
	
	virtual public void init(TotalUpgradeMenu totalUpgradeMenu, int unlockUpgradePointsNeeded)
	{
    this.totalUpgradeMenu = totalUpgradeMenu;
    this.unlockUpgradePointsNeeded = unlockUpgradePointsNeeded;
    
    // Equal amounts are enough: a cost of 50 with 50 points can unlock.
    canUnlock = unlockUpgradePointsNeeded <= controller.getProfileData().upgradePoints;
    unlockEnabled.SetActive(canUnlock);
    unlockDisabled.SetActive(!canUnlock);
    numberInfo.setNumber(unlockUpgradePointsNeeded, NumberAlign.CENTER, 0.6f);
	}
	
	override public void processInput(int index)
	{
		switch(index)
		{
			case 0:
		  	unlockWeapon();
			break;
		}
	}
	
	virtual public void unlockWeapon()
	{
	  if(canUnlock) StartCoroutine(totalUpgradeMenu.unlock(unlockUpgradePointsNeeded));
	}
	
	override public void clean()
	{
	  base.clean();
    totalUpgradeMenu = null;
	}
}
