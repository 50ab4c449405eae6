/*
 * Panel for one upgrade slot of the current fighter. One of the two public init overloads shows
 * the artwork for the fighter (and weapon) and lights LEDs for the current level. Through the
 * private init, it also stores the unlock and sell point values and enables their buttons.
 * processInput maps area 0 to upgrade and area 1 to sell. When allowed, these hand the stored
 * upgrade type and points to the TotalUpgradeMenu passed to init. A negative value marks that
 * action as unavailable.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeMenu : LevelMenuInfo {
	
	 //THIS IS EACH UPGRADE MENU ********************************************************************

	//We just have one version of this class which uses different gameObjects depending on the
	//fighter (like a many fighter had to be implemented). The init functions decides which
	//gameObjects will be enabled

	public NumberInfo numberInfo;
	public GameObject[] offLeds, onLeds;
	public GameObject unlockEnabled, unlockDisabled;
	public GameObject sellEnabled, sellDisabled;
	public NumberInfo sellNumber;

	public GameObject vol, avex, sikorn, destroyer;
	public GameObject avexBullet, avexHeatSeeker, avexLaser, avexSpecial;
	public GameObject destroyerBullet, destroyerHeatSeeker, destroyerLaser, destroyerSpecial;
	public GameObject sikornBullet, sikornHeatSeeker, sikornLaser, sikornSpecial;
	public GameObject volBullet, volHeatSeeker, volLaser, volSpecial;

	protected int unlockUpgradePointsNeeded;
	protected int sellUpgradePoints;
	protected TotalUpgradeMenu totalUpgradeMenu;

	protected bool canUpgrade, canSell;

	protected UpgradeType upgradeType;

	/// <summary>
	/// Lights the first index LEDs and turns the rest off; ledsOn(2) with four LEDs gives on, on,
	/// off, off.
	/// </summary>
	virtual public void ledsOn(int index){
		int i = 0;

		for(i=0;i<index;i++){
			offLeds[i].SetActive(false);
			onLeds[i].SetActive(true);
		}
		
		for(i=index;i<offLeds.Length;i++){
			offLeds[i].SetActive(true);
			onLeds[i].SetActive(false);
		}

	}

	virtual public void init(FighterType fighterType, ActiveWeapon activeWeapon, TotalUpgradeMenu totalUpgradeMenu, int unlockUpgradePointsNeeded, int sellUpgradePoints, UpgradeType upgradeType, WeaponLevel weaponLevel){
		init (totalUpgradeMenu, unlockUpgradePointsNeeded, sellUpgradePoints, upgradeType);

		//DISABLE UNWANTED
		//AVEX
		avexBullet.SetActive(false);
		avexHeatSeeker.SetActive(false);
		avexLaser.SetActive(false);
		avexSpecial.SetActive(false);
		
		//DESTROYER
		destroyerBullet.SetActive(false);
		destroyerHeatSeeker.SetActive(false);
		destroyerLaser.SetActive(false);
		destroyerSpecial.SetActive(false);
		
		//SIKORN
		sikornBullet.SetActive(false);
		sikornHeatSeeker.SetActive(false);
		sikornLaser.SetActive(false);
		sikornSpecial.SetActive(false);
		
		//VOL
		volBullet.SetActive(false);
		volHeatSeeker.SetActive(false);
		volLaser.SetActive(false);
		volSpecial.SetActive(false);
		
		
		// Fighter or weapon values not listed here leave all weapon artwork hidden.
		switch(fighterType){
			
			case FighterType.Vol105:
				switch(activeWeapon){
					case ActiveWeapon.BULLET:
						volBullet.SetActive(true);
						break;
					case ActiveWeapon.LASER:
						volLaser.SetActive(true);
						break;
					case ActiveWeapon.HEAT_SEEKER:
						volHeatSeeker.SetActive(true);
						break;
					case ActiveWeapon.SPECIAL:
						volSpecial.SetActive(true);
						break;
				}
				break;
				
			case FighterType.Sikorn312:
				switch(activeWeapon){
					case ActiveWeapon.BULLET:
						sikornBullet.SetActive(true);
						break;
					case ActiveWeapon.LASER:
						sikornLaser.SetActive(true);
						break;
					case ActiveWeapon.HEAT_SEEKER:
						sikornHeatSeeker.SetActive(true);
						break;
					case ActiveWeapon.SPECIAL:
						sikornSpecial.SetActive(true);
						break;
				}
				break;
				
			case FighterType.Destroyer401:
				switch(activeWeapon){
					case ActiveWeapon.BULLET:
						destroyerBullet.SetActive(true);
						break;
					case ActiveWeapon.LASER:
						destroyerLaser.SetActive(true);
						break;
					case ActiveWeapon.HEAT_SEEKER:
						destroyerHeatSeeker.SetActive(true);
						break;
					case ActiveWeapon.SPECIAL:
						destroyerSpecial.SetActive(true);
						break;
				}
				break;
				
			case FighterType.Avex241:
				switch(activeWeapon){
					case ActiveWeapon.BULLET:
						avexBullet.SetActive(true);
						break;
					case ActiveWeapon.LASER:
						avexLaser.SetActive(true);
						break;
					case ActiveWeapon.HEAT_SEEKER:
						avexHeatSeeker.SetActive(true);
						break;
					case ActiveWeapon.SPECIAL:
						avexSpecial.SetActive(true);
						break;
				}
				break;
				
		}
		
		// STANDARD lights 1 LED, UPGRADE_1 lights 2 and UPGRADE_2 lights 3; any other level leaves
		// the LEDs as they were.
		switch(weaponLevel){
			case WeaponLevel.STANDARD:
				ledsOn(1);
				break;
			case WeaponLevel.UPGRADE_1:
				ledsOn(2);
				break;
			case WeaponLevel.UPGRADE_2:
				ledsOn(3);
				break;
		}
		
	}

	/// <summary>
	/// Variant that shows the fighter's ship object instead of weapon artwork, and lights as many
	/// LEDs as vitalLevel.
	/// </summary>
	virtual public void init(FighterType fighterType, TotalUpgradeMenu totalUpgradeMenu, int unlockUpgradePointsNeeded, int sellUpgradePoints, UpgradeType upgradeType, int vitalLevel){
		init (totalUpgradeMenu, unlockUpgradePointsNeeded, sellUpgradePoints, upgradeType);

		//DISABLE UNWANTED
		vol.SetActive(false);
		avex.SetActive(false);
		sikorn.SetActive(false);
		destroyer.SetActive(false);
		
		switch(fighterType){
			case FighterType.Vol105:
				vol.SetActive(true);
				break;
			case FighterType.Sikorn312:
				sikorn.SetActive(true);
				break;
			case FighterType.Destroyer401:
				destroyer.SetActive(true);
				break;
			case FighterType.Avex241:
				avex.SetActive(true);
				break;
		}
		
		// Values outside 0 to 3 skip ledsOn, leaving the LEDs in their previous state.
		switch(vitalLevel){
			case 0:
				ledsOn(0);
				break;
			case 1:
				ledsOn(1);
				break;
			case 2:
				ledsOn(2);
				break;
			case 3:
				ledsOn(3);
				break;
		}
	}

	private void init(TotalUpgradeMenu totalUpgradeMenu, int unlockUpgradePointsNeeded, int sellUpgradePoints, UpgradeType upgradeType){

		this.upgradeType = upgradeType;

		this.unlockUpgradePointsNeeded = unlockUpgradePointsNeeded;
		this.sellUpgradePoints = sellUpgradePoints;
		this.totalUpgradeMenu = totalUpgradeMenu;

		// A negative unlock value hides both unlock buttons and passes -1 to the number display.
		if(unlockUpgradePointsNeeded < 0){
			canUpgrade = false;						
			unlockEnabled.SetActive(false);
			unlockDisabled.SetActive(false);
			numberInfo.setNumber(-1, NumberAlign.CENTER, 0.6f);
		}
		else{
			// Upgrading is allowed only when the profile holds at least the needed points; for
			// example, needing 5 with 4 shows the disabled button. The check runs only here, so
			// the panel needs a new init when the profile's points change.
			canUpgrade = unlockUpgradePointsNeeded <= controller.getProfileData().upgradePoints;
			unlockEnabled.SetActive(canUpgrade);
			unlockDisabled.SetActive(!canUpgrade);
			numberInfo.setNumber(unlockUpgradePointsNeeded, NumberAlign.CENTER, 0.6f);
		}

		// Zero or more sell points enables selling for that amount; a negative value shows the
		// disabled sell button with a 0 label.
		if(sellUpgradePoints >= 0){
			canSell = true;		
			sellEnabled.SetActive(true);
			sellDisabled.SetActive(false);
			sellNumber.setNumber(sellUpgradePoints, NumberAlign.CENTER, 0.6f);
		}
		else{
			canSell = false;		
			sellEnabled.SetActive(false);
			sellDisabled.SetActive(true);
			sellNumber.setNumber(0, NumberAlign.CENTER, 0.6f);
		}
	}

	override public void processInput(int index){
		switch(index){
			case 0:
				upgrade();
				break;
			case 1:
				sell();
				break;
		}
	}

	virtual public void upgrade(){
		// The stored type and cost are handed over, and the upgrade itself is carried out by
		// TotalUpgradeMenu.
		if(canUpgrade)
			totalUpgradeMenu.upgrade(upgradeType, unlockUpgradePointsNeeded);
	}

	virtual public void sell(){
		if(canSell)
			totalUpgradeMenu.sell(upgradeType, sellUpgradePoints);
	}

	override public void clean(){
		base.clean ();
		// Dropping the reference leaves the panel with no link to the parent menu after cleanup.
		totalUpgradeMenu = null;
	}

}
