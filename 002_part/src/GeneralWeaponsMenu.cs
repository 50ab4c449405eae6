/*
 * Picks a weapon category inside the upgrade screen. init stores the owning TotalUpgradeMenu and
 * turns every LED off. Each of inputs 0–4 lights its own LED and starts a coroutine on that menu
 * to open the bullet, laser, heat-seeker, special or vitals page. Every open action does nothing
 * while the TotalUpgradeMenu reports that it is ignoring input. init must run before any input,
 * because the open methods use the stored menu.
 */
using UnityEngine;

[System.Serializable]
public class GeneralWeaponsMenu : LevelMenuInfo
{
	public GameObject[] offLeds;
	public GameObject[] onLeds;
	
	private TotalUpgradeMenu totalUpgradeMenu;
  
  virtual public void init(TotalUpgradeMenu totalUpgradeMenu)
  {
    this.totalUpgradeMenu = totalUpgradeMenu;
    ledsOn(0);
  }
  
  /// <summary>
  /// The index is 1-based: ledsOn(n) lights pair n-1 and switches every other pair off, so
  /// ledsOn(0) leaves all pairs off. onLeds needs at least as many entries as offLeds.
  /// </summary>
  virtual public void ledsOn(int index)
  {
    index--;
    for(var i = 0; i < offLeds.Length; i++)
    {
      if(i == index)
      {
        offLeds[i].SetActive(false);
        onLeds[i].SetActive(true);
      }
      else
      {
        offLeds[i].SetActive(true);
        onLeds[i].SetActive(false);
      }
    }
  }
  
  override public void processInput(int index)
  {
    switch(index)
    {
      case 0:
        openBulletUpgradeMenu();
      break;
      
      case 1:
        openLaserUpgradeMenu();
      break;
      
      case 2:
        openHeatSeekerUpgradeMenu();
      break;
      
      case 3:
        openSpecialUpgradeMenu();
      break;
      
      case 4:
        openVitalsUpgradeMenu();
      break;
    }
  }
  
  virtual public void openBulletUpgradeMenu()
	{
	  if(totalUpgradeMenu.isIgnoreInput()) return;
	  ledsOn(1);
	  // The coroutine comes from the TotalUpgradeMenu but runs on this component.
	  StartCoroutine(totalUpgradeMenu.openWeaponUpgradeMenu(ActiveWeapon.BULLET));
	}
	
	virtual public void openLaserUpgradeMenu()
	{
	  if(totalUpgradeMenu.isIgnoreInput()) return;
	  ledsOn(2);
	  StartCoroutine(totalUpgradeMenu.openWeaponUpgradeMenu(ActiveWeapon.LASER));
	}
	
	virtual public void openHeatSeekerUpgradeMenu()
	{ 
	  if(totalUpgradeMenu.isIgnoreInput()) return;
	  ledsOn(3);
	  StartCoroutine(totalUpgradeMenu.openWeaponUpgradeMenu(ActiveWeapon.HEAT_SEEKER));
	}
	
	virtual public void openSpecialUpgradeMenu()
	{
	  if(totalUpgradeMenu.isIgnoreInput()) return;
	  ledsOn(4);
	  StartCoroutine(totalUpgradeMenu.openWeaponUpgradeMenu(ActiveWeapon.SPECIAL));
	}
  
  virtual public void openVitalsUpgradeMenu()
	{
	  if(totalUpgradeMenu.isIgnoreInput()) return;
	  ledsOn(5);
	  StartCoroutine(totalUpgradeMenu.openVitalsUpgradeMenu());
	}
	    
  override public void clean()
	{
		base.clean();
    totalUpgradeMenu = null;
  }
}
