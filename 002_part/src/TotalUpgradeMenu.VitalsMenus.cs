/*
 * Builds the life and energy upgrade menus for the currently selected fighter. Each menu is
 * created from its prefab field and then set up through init. The init call receives the fighter,
 * this menu as owner, the upgrade type and the profile's current level for that stat. It also
 * receives two values from that fighter's upgrade data: the value for the next tier and the value
 * for the tier already reached. The same level-to-tier mapping repeats for every fighter and both
 * stats. Only the profile level and the upgrade data set being read change from case to case.
 */
using UnityEngine;

public partial class TotalUpgradeMenu : LevelMenuInfo 
{
	/// <summary>
	/// Reads lifeMenuGO, energyMenuGO, selectedFighter, profile and controller.gameData, so all of
	/// them must be set before this runs. It replaces whatever lifeMenu and energyMenu held, and
	/// nothing here destroys menus created by an earlier call.
	/// </summary>
	void initVitalsMenus()
	{
		// The menu component fetched from each new instance is what gets stored and configured.
		// Each prefab therefore needs an UpgradeMenu component, or the init calls below act on a
		// null reference.
		lifeMenu = instantiate(lifeMenuGO).GetComponent<UpgradeMenu>();
		energyMenu = instantiate(energyMenuGO).GetComponent<UpgradeMenu>();
		
		switch(selectedFighter)
		{
			// Worked mapping for life: level 0 passes lifeUpgrade1 as next and -1 as held, and
			// level 1 passes lifeUpgrade2 and lifeUpgrade1. Level 2 passes lifeUpgrade3 and
			// lifeUpgrade2, and any other level passes -1 as next and lifeUpgrade3 as held. So -1
			// in the third argument marks a stat with no further tier, and -1 in the fourth marks
			// one with no tier bought yet.
			case FighterType.Vol105:
				// Any level other than 0, 1 or 2 reaches the final else, so it is handled as the
				// top tier, not only level 3.
				if(profile.volLifeLevel == 0)
					lifeMenu.init(selectedFighter, this, controller.gameData.volUpgradeData.lifeUpgrade1, -1, UpgradeType.LIFE, profile.volLifeLevel);
				else if(profile.volLifeLevel == 1)
					lifeMenu.init(selectedFighter, this, controller.gameData.volUpgradeData.lifeUpgrade2, controller.gameData.volUpgradeData.lifeUpgrade1, UpgradeType.LIFE, profile.volLifeLevel);
				else if(profile.volLifeLevel == 2)
					lifeMenu.init(selectedFighter, this, controller.gameData.volUpgradeData.lifeUpgrade3, controller.gameData.volUpgradeData.lifeUpgrade2, UpgradeType.LIFE, profile.volLifeLevel);
				else
					lifeMenu.init(selectedFighter, this, -1, controller.gameData.volUpgradeData.lifeUpgrade3, UpgradeType.LIFE, profile.volLifeLevel);
					
				// Energy follows the same four-way mapping as life, reading volEnergyLevel and the
				// energyUpgrade fields of the same data set.
				if(profile.volEnergyLevel == 0)
					energyMenu.init(selectedFighter, this, controller.gameData.volUpgradeData.energyUpgrade1, -1, UpgradeType.ENERGY, profile.volEnergyLevel);
				else if(profile.volEnergyLevel == 1)
					energyMenu.init(selectedFighter, this, controller.gameData.volUpgradeData.energyUpgrade2, controller.gameData.volUpgradeData.energyUpgrade1, UpgradeType.ENERGY, profile.volEnergyLevel);
				else if(profile.volEnergyLevel == 2)
					energyMenu.init(selectedFighter, this, controller.gameData.volUpgradeData.energyUpgrade3, controller.gameData.volUpgradeData.energyUpgrade2, UpgradeType.ENERGY, profile.volEnergyLevel);
				else
					energyMenu.init(selectedFighter, this, -1, controller.gameData.volUpgradeData.energyUpgrade3, UpgradeType.ENERGY, profile.volEnergyLevel);
				
				break;
			
			// Same mapping as Vol105, but reading the avex profile levels and avexUpgradeData.
			case FighterType.Avex241:
				if(profile.avexLifeLevel == 0)
					lifeMenu.init(selectedFighter, this, controller.gameData.avexUpgradeData.lifeUpgrade1, -1, UpgradeType.LIFE, profile.avexLifeLevel);
				else if(profile.avexLifeLevel == 1)
					lifeMenu.init(selectedFighter, this, controller.gameData.avexUpgradeData.lifeUpgrade2, controller.gameData.avexUpgradeData.lifeUpgrade1, UpgradeType.LIFE, profile.avexLifeLevel);
				else if(profile.avexLifeLevel == 2)
					lifeMenu.init(selectedFighter, this, controller.gameData.avexUpgradeData.lifeUpgrade3, controller.gameData.avexUpgradeData.lifeUpgrade2, UpgradeType.LIFE, profile.avexLifeLevel);
				else
					lifeMenu.init(selectedFighter, this, -1, controller.gameData.avexUpgradeData.lifeUpgrade3, UpgradeType.LIFE, profile.avexLifeLevel);
					
				if(profile.avexEnergyLevel == 0)
					energyMenu.init(selectedFighter, this, controller.gameData.avexUpgradeData.energyUpgrade1, -1, UpgradeType.ENERGY, profile.avexEnergyLevel);
				else if(profile.avexEnergyLevel == 1)
					energyMenu.init(selectedFighter, this, controller.gameData.avexUpgradeData.energyUpgrade2, controller.gameData.avexUpgradeData.energyUpgrade1, UpgradeType.ENERGY, profile.avexEnergyLevel);
				else if(profile.avexEnergyLevel == 2)
					energyMenu.init(selectedFighter, this, controller.gameData.avexUpgradeData.energyUpgrade3, controller.gameData.avexUpgradeData.energyUpgrade2, UpgradeType.ENERGY, profile.avexEnergyLevel);
				else
					energyMenu.init(selectedFighter, this, -1, controller.gameData.avexUpgradeData.energyUpgrade3, UpgradeType.ENERGY, profile.avexEnergyLevel);
				break;
			
			// Same mapping again, reading the sikorn profile levels and sikornUpgradeData.
			case FighterType.Sikorn312:
				if(profile.sikornLifeLevel == 0)
					lifeMenu.init(selectedFighter, this, controller.gameData.sikornUpgradeData.lifeUpgrade1, -1, UpgradeType.LIFE, profile.sikornLifeLevel);
				else if(profile.sikornLifeLevel == 1)
					lifeMenu.init(selectedFighter, this, controller.gameData.sikornUpgradeData.lifeUpgrade2, controller.gameData.sikornUpgradeData.lifeUpgrade1, UpgradeType.LIFE, profile.sikornLifeLevel);
				else if(profile.sikornLifeLevel == 2)
					lifeMenu.init(selectedFighter, this, controller.gameData.sikornUpgradeData.lifeUpgrade3, controller.gameData.sikornUpgradeData.lifeUpgrade2, UpgradeType.LIFE, profile.sikornLifeLevel);
				else
					lifeMenu.init(selectedFighter, this, -1, controller.gameData.sikornUpgradeData.lifeUpgrade3, UpgradeType.LIFE, profile.sikornLifeLevel);
					
				if(profile.sikornEnergyLevel == 0)
					energyMenu.init(selectedFighter, this, controller.gameData.sikornUpgradeData.energyUpgrade1, -1, UpgradeType.ENERGY, profile.sikornEnergyLevel);
				else if(profile.sikornEnergyLevel == 1)
					energyMenu.init(selectedFighter, this, controller.gameData.sikornUpgradeData.energyUpgrade2, controller.gameData.sikornUpgradeData.energyUpgrade1, UpgradeType.ENERGY, profile.sikornEnergyLevel);
				else if(profile.sikornEnergyLevel == 2)
					energyMenu.init(selectedFighter, this, controller.gameData.sikornUpgradeData.energyUpgrade3, controller.gameData.sikornUpgradeData.energyUpgrade2, UpgradeType.ENERGY, profile.sikornEnergyLevel);
				else
					energyMenu.init(selectedFighter, this, -1, controller.gameData.sikornUpgradeData.energyUpgrade3, UpgradeType.ENERGY, profile.sikornEnergyLevel);
				break;
				
			// Same mapping, reading the destroyer profile levels and destroyerUpgradeData.
			case FighterType.Destroyer401:
				if(profile.destroyerLifeLevel == 0)
					lifeMenu.init(selectedFighter, this, controller.gameData.destroyerUpgradeData.lifeUpgrade1, -1, UpgradeType.LIFE, profile.destroyerLifeLevel);
				else if(profile.destroyerLifeLevel == 1)
					lifeMenu.init(selectedFighter, this, controller.gameData.destroyerUpgradeData.lifeUpgrade2, controller.gameData.destroyerUpgradeData.lifeUpgrade1, UpgradeType.LIFE, profile.destroyerLifeLevel);
				else if(profile.destroyerLifeLevel == 2)
					lifeMenu.init(selectedFighter, this, controller.gameData.destroyerUpgradeData.lifeUpgrade3, controller.gameData.destroyerUpgradeData.lifeUpgrade2, UpgradeType.LIFE, profile.destroyerLifeLevel);
				else
					lifeMenu.init(selectedFighter, this, -1, controller.gameData.destroyerUpgradeData.lifeUpgrade3, UpgradeType.LIFE, profile.destroyerLifeLevel);
					
				if(profile.destroyerEnergyLevel == 0)
					energyMenu.init(selectedFighter, this, controller.gameData.destroyerUpgradeData.energyUpgrade1, -1, UpgradeType.ENERGY, profile.destroyerEnergyLevel);
				else if(profile.destroyerEnergyLevel == 1)
					energyMenu.init(selectedFighter, this, controller.gameData.destroyerUpgradeData.energyUpgrade2, controller.gameData.destroyerUpgradeData.energyUpgrade1, UpgradeType.ENERGY, profile.destroyerEnergyLevel);
				else if(profile.destroyerEnergyLevel == 2)
					energyMenu.init(selectedFighter, this, controller.gameData.destroyerUpgradeData.energyUpgrade3, controller.gameData.destroyerUpgradeData.energyUpgrade2, UpgradeType.ENERGY, profile.destroyerEnergyLevel);
				else
					energyMenu.init(selectedFighter, this, -1, controller.gameData.destroyerUpgradeData.energyUpgrade3, UpgradeType.ENERGY, profile.destroyerEnergyLevel);
				// This is the last handled case. The switch has no default, so any other fighter
				// type leaves both menus created but with init never called.
				break;
				
		}
	}
}
