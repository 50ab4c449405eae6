/*
 * Drives a stacked upgrade screen that slides panels vertically as one view: a fighter list and a
 * weapon list on top, and below them a sell panel, a locked-item panel, a pair of vitals panels or
 * three weapon-upgrade panels. The seven public actions from unlock onward first hide help and
 * return while ignoreInput is set. Each then changes the ProfileData through its lock, unlock,
 * upgrade or sell calls, or opens a panel. Most animate by filling the shared menuMoveInfos slots
 * and yielding on moveMenus, then destroy or rebuild panels and redraw the upgrade point count.
 * The state field records which layout is showing and picks the transition the next call plays;
 * reset builds the first layout, and the first Update after it opens the default fighter's
 * weapons.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public partial class TotalUpgradeMenu : LevelMenuInfo
{
	public GameObject backButton;
	/// <summary>
	/// Shows profile.upgradePoints, centred, and is redrawn after every profile change below.
	/// </summary>
	public NumberInfo numberInfo;
	/// <summary>
	/// Prefabs: fightersMenuGO and sellMenuGO are instantiated here, and the component is kept in
	/// the matching private field below.
	/// </summary>
	public GameObject fightersMenuGO;
	public GameObject spacecraftLockedMenuGO;
	public GameObject weaponLockedMenuGO;
	public GameObject sellMenuGO;
	public GameObject volWeaponsMenuGO;
	public GameObject avexWeaponsMenuGO;
	public GameObject sikornWeaponsMenuGO;
	public GameObject destroyerWeaponsMenuGO;
	public GameObject lifeMenuGO;
	public GameObject energyMenuGO;
	public GameObject warheadMenuGO;
	public GameObject loadBoosterMenuGO;
	public GameObject propellantMenuGO;
	
	private ProfileData profile;
	/// <summary>
	/// Layout currently showing; openVitalsUpgradeMenu and openWeaponUpgradeMenu switch on it and
	/// do nothing for values they have no case for.
	/// </summary>
	private MenuState state;
	/// <summary>
	/// Fighter and weapon that the profile lock, unlock, upgrade and sell calls apply to.
	/// </summary>
	private FighterType selectedFighter;
	private ActiveWeapon selectedWeapon;
	/// <summary>
	/// While true, every public action returns at once; reset clears it.
	/// </summary>
	private bool ignoreInput;
	
	/// <summary>
	/// Live panel components; a null or destroyed one counts as false in Unity's object test, which
	/// displayHelp and the unlock branch rely on to know which panels are on screen.
	/// </summary>
	private FightersMenu fightersMenu;
	private LockedMenu spacecraftLockedMenu;
	private LockedMenu weaponLockedMenu;
	private SellMenu sellMenu;
	private GeneralWeaponsMenu volWeaponsMenu;
	private GeneralWeaponsMenu avexWeaponsMenu;
	private GeneralWeaponsMenu sikornWeaponsMenu;
	private GeneralWeaponsMenu destroyerWeaponsMenu;
	private UpgradeMenu lifeMenu;
	private UpgradeMenu energyMenu;
	private UpgradeMenu warheadMenu;
	private UpgradeMenu loadBoosterMenu;
	private UpgradeMenu propellantMenu;
	
	/// <summary>
	/// Four animation slots shared by all transitions: a transition fills slots 0 to n-1 and calls
	/// moveMenus(n), so at most four panels move in one step and concurrent transitions write into
	/// the same slots.
	/// </summary>
	private MenuMoveInfo[] menuMoveInfos = new MenuMoveInfo[4];
	/// <summary>
	/// Makes the first Update after reset open the default fighter's weapons, one frame after the
	/// panels are built.
	/// </summary>
	private bool startingUp;
	private float startingUpTime;
	
	/// <summary>
	/// The array is created with null entries, so any transition that sets a slot's fields before
	/// Start has run would throw a NullReferenceException.
	/// </summary>
	public virtual void Start ()
	{
		for (var i = 0; i < menuMoveInfos.Length; ++i)
			menuMoveInfos[i] = new MenuMoveInfo();
	}

	public override void reset (InfoComponent original)
	{
		base.reset (original);
		
		// Re-read on every reset so the displayed points and unlock states match the current
		// profile.
		profile = controller.getProfileData();
		numberInfo.setNumber(profile.upgradePoints, NumberAlign.CENTER, 1);
		ignoreInput = false;
	
		backButton.SetActive(false);
		state = MenuState.FIGHTER_SELECT;
		
		// This menu rests at y=5 and the new fighters menu at y=-5; all moves below are relative
		// offsets from these positions.
		var pos = transform.position;
		pos.y = 5;
		transform.position = pos;
		fightersMenu = (FightersMenu)(instantiate(fightersMenuGO).GetComponent(typeof(FightersMenu)));
		fightersMenu.init(this);
		
		pos = fightersMenu.transform.position;
		pos.y = -5;
		fightersMenu.transform.position = pos;
		fightersMenu.ledsOn(0);
		
		startingUp = true;
		startingUpTime = 0;
	}
	
	public override void Update ()
	{
		base.Update ();
		
		// Cleared before the call so the default weapons menu opens once per reset, not every
		// frame.
		if (startingUp)
		{
			startingUp = false;
			displayDefaultFighterWeapons();
		}
	}

	public virtual bool  isIgnoreInput ()
	{
		return ignoreInput;
	}

	/// <summary>
	/// Picks the highest unlocked fighter in the order Destroyer401, Sikorn312, Avex241, and falls
	/// back to Vol105 without checking its state; for example, Sikorn and Avex unlocked but
	/// Destroyer not gives Sikorn312. The coroutine is started, not awaited.
	/// </summary>
	public virtual void displayDefaultFighterWeapons ()
	{
		if (profile.destroyerState == WeaponState.UNLOCKED)
			StartCoroutine(this.openWeaponsMenu(FighterType.Destroyer401));
		else if (profile.sikornState == WeaponState.UNLOCKED)
			StartCoroutine(this.openWeaponsMenu(FighterType.Sikorn312));
		else if (profile.avexState == WeaponState.UNLOCKED)
			StartCoroutine(this.openWeaponsMenu(FighterType.Avex241));
		else
			StartCoroutine(this.openWeaponsMenu(FighterType.Vol105));
	}

	public override void displayHelp (bool display)
	{
		base.displayHelp (display);
		
		// Each panel is told only if it currently exists, so panels closed by the transitions
		// below are skipped.
		if (fightersMenu)
			fightersMenu.displayHelp(display);
		if (spacecraftLockedMenu)
			spacecraftLockedMenu.displayHelp(display);
		if (weaponLockedMenu)
			weaponLockedMenu.displayHelp(display);
		if (sellMenu)
			sellMenu.displayHelp(display);
		if (volWeaponsMenu)
			volWeaponsMenu.displayHelp(display);
		if (avexWeaponsMenu)
			avexWeaponsMenu.displayHelp(display);
		if (sikornWeaponsMenu)
			sikornWeaponsMenu.displayHelp(display);
		if (destroyerWeaponsMenu)
			destroyerWeaponsMenu.displayHelp(display);
		if (lifeMenu)
			lifeMenu.displayHelp (display);
		if (energyMenu)
			energyMenu.displayHelp (display);
		if (warheadMenu)
			warheadMenu.displayHelp (display);
		if (loadBoosterMenu)
			loadBoosterMenu.displayHelp (display);
		if (propellantMenu)
			propellantMenu.displayHelp (display);
	}

	public virtual IEnumerator unlock (int usedUpgradePoints)
	{
		// Help is closed before the ignoreInput check, so it closes even when the action is
		// refused.
		if (helpDisplayed)
			displayHelp(false);
		
		if (ignoreInput)
			yield break;
		
		controller.playUpgradeEffect();
		
		// The open locked panel decides what is being unlocked; with neither open, only the effect
		// plays and the point count is redrawn.
		if (spacecraftLockedMenu)
		// Unlocking a fighter...
		{
			controller.setFighterUnlocked();
			profile.unlockFighter(selectedFighter, usedUpgradePoints);
			
			// This menu and the fighters menu drop 5 and the weapon list drops 15, all over 0.5
			// seconds.
			menuMoveInfos[0].menuInfo = this;
			menuMoveInfos[0].deltaY = -5F;
			menuMoveInfos[0].time = 0.5F;
			
			menuMoveInfos[1].menuInfo = fightersMenu;
			menuMoveInfos[1].deltaY = -5F;
			menuMoveInfos[1].time = 0.5F;
			
			menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
			menuMoveInfos[2].deltaY = -15F;
			menuMoveInfos[2].time = 0.5F;

			// Waits for the slide to finish before the weapon lists are cleaned away.
			yield return StartCoroutine(moveMenus(3));
			
			cleanWeaponSelectMenus();
			
			state = MenuState.FIGHTER_SELECT;
			fightersMenu.ledsOn(0);
			
			// The original fighter is kept because the next line may replace selectedFighter, and
			// openWeaponsMenu is given the original value.
			FighterType originalFighterType = selectedFighter;
			
			selectedFighter = (selectedFighter == FighterType.Vol105) ? FighterType.Avex241 : selectedFighter;
			
			// Not awaited, so unlock reaches the point redraw while the weapons menu is still
			// opening.
			StartCoroutine(openWeaponsMenu(originalFighterType));
		}
		else if (weaponLockedMenu)
		// Unlocking a weapon...
		{
			profile.unlockWeapon(selectedFighter, selectedWeapon, usedUpgradePoints);
			
			menuMoveInfos[0].menuInfo = this;
			menuMoveInfos[0].deltaY = -5F;
			menuMoveInfos[0].time = 0.5F;
			
			menuMoveInfos[1].menuInfo = fightersMenu;
			menuMoveInfos[1].deltaY = -5F;
			menuMoveInfos[1].time = 0.5F;
			
			menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
			menuMoveInfos[2].deltaY = -5F;
			menuMoveInfos[2].time = 0.5F;
			
			// The locked panel drops 10 while the other three drop 5.
			menuMoveInfos[3].menuInfo = weaponLockedMenu;
			menuMoveInfos[3].deltaY = -10F;
			menuMoveInfos[3].time = 0.5F;
			
			yield return StartCoroutine(moveMenus(4));
			
			weaponLockedMenu.destroy();
			weaponLockedMenu = null;
			
			// Set before openWeaponUpgradeMenu is started so that it takes its WEAPON_SELECT case
			// and builds the panels for the weapon just unlocked.
			state = MenuState.WEAPON_SELECT;
			
			ActiveWeapon originalWeapon = selectedWeapon;
			
			selectedWeapon = (selectedWeapon == ActiveWeapon.BULLET) ? ActiveWeapon.ROCKET : selectedWeapon;
			
			StartCoroutine(openWeaponUpgradeMenu(originalWeapon));
		}
		
		// Runs after either branch and also when neither applied.
		numberInfo.setNumber(profile.upgradePoints, NumberAlign.CENTER, 1);
	}

	public virtual IEnumerator lockFighter (int usedUpgradePoints)
	{
		if (helpDisplayed)
			displayHelp(false);
		
		if (ignoreInput)
			yield break;
		
		controller.playUpgradeEffect();
		
		// The profile change comes first; the slides below only change the view.
		profile.lockFighter(selectedFighter, usedUpgradePoints);
	
		// This menu and the fighters menu drop 10, the weapon list 20 and the sell panel 10;
		// sellMenu must be non-null here, as it is dereferenced after the slide.
		menuMoveInfos[0].menuInfo = this;
		menuMoveInfos[0].deltaY = -10F;
		menuMoveInfos[0].time = 0.5F;
		
		menuMoveInfos[1].menuInfo = fightersMenu;
		menuMoveInfos[1].deltaY = -10F;
		menuMoveInfos[1].time = 0.5F;
		
		((GeneralWeaponsMenu)(getWeaponSelectMenu())).ledsOn(0);
		
		menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
		menuMoveInfos[2].deltaY = -20F;
		menuMoveInfos[2].time = 0.5F;
		
		menuMoveInfos[3].menuInfo = sellMenu;
		menuMoveInfos[3].deltaY = -10F;
		menuMoveInfos[3].time = 0.5F;

		yield return StartCoroutine(moveMenus(4));
		
		cleanWeaponSelectMenus();
		
		sellMenu.destroy();
		sellMenu = null;
		
		// After the weapon lists and the sell panel are gone, the screen is back to fighter
		// selection.
		state = MenuState.FIGHTER_SELECT;
		fightersMenu.ledsOn(0);
		numberInfo.setNumber(profile.upgradePoints, NumberAlign.CENTER, 1);
	}

	public virtual IEnumerator lockWeapon (int usedUpgradePoints, ActiveWeapon weapon)
	{
		if (helpDisplayed)
			displayHelp(false);
		
		if (ignoreInput)
			yield break;
		
		controller.playUpgradeEffect();
		
		// Locks the weapon passed in, not selectedWeapon.
		profile.lockWeapon(selectedFighter, weapon, usedUpgradePoints);
	
		// Built after the lock so the count reflects what is still left to sell.
		FighterSellData fighterSellData = createFighterSellData(selectedFighter);

		// With items left, the sell panel is rebuilt in place at y=-15 with no animation; with
		// none, the stack slides down and the panel is removed.
		if (0 < fighterSellData.count)
		{
			sellMenu.destroy();
			sellMenu = null;

			sellMenu = ((SellMenu)(instantiate (sellMenuGO).GetComponent(typeof(SellMenu))));
			sellMenu.init(this, fighterSellData);
			var pos = sellMenu.transform.position;
			pos.y = -15;
			sellMenu.transform.position = pos;
		}
		else
		{
			// This menu, the fighters menu and the weapon list drop 5, the sell panel 10.
			menuMoveInfos[0].menuInfo = this;
			menuMoveInfos[0].deltaY = -5F;
			menuMoveInfos[0].time = 0.5F;
			
			menuMoveInfos[1].menuInfo = fightersMenu;
			menuMoveInfos[1].deltaY = -5F;
			menuMoveInfos[1].time = 0.5F;
			
			menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
			menuMoveInfos[2].deltaY = -5F;
			menuMoveInfos[2].time = 0.5F;
			
			menuMoveInfos[3].menuInfo = sellMenu;
			menuMoveInfos[3].deltaY = -10F;
			menuMoveInfos[3].time = 0.5F;
	
			yield return StartCoroutine(moveMenus(4));
			
			sellMenu.destroy();
			sellMenu = null;
		}
		
		numberInfo.setNumber(profile.upgradePoints, NumberAlign.CENTER, 1);
	}

	/// <summary>
	/// Synchronous: the profile is changed, then the affected panels are destroyed and rebuilt so
	/// they show the new values, placed straight at their rest positions.
	/// </summary>
	public virtual void upgrade (UpgradeType upgradeType, int usedUpgradePoints)
	{
		if (helpDisplayed)
			displayHelp(false);
		
		if (ignoreInput)
			return;
		
		controller.playUpgradeEffect();
		
		profile.upgradeWeapon(selectedFighter, selectedWeapon, upgradeType, usedUpgradePoints);
		numberInfo.setNumber(profile.upgradePoints, NumberAlign.CENTER, 1);
		
		// LIFE and ENERGY rebuild the two vitals panels; every other upgrade type rebuilds the
		// three weapon-upgrade panels.
		if ((upgradeType == UpgradeType.LIFE) || (upgradeType == UpgradeType.ENERGY))
		{
			lifeMenu.destroy();
			lifeMenu = null;
			energyMenu.destroy();
			energyMenu = null;
			
			initVitalsMenus();
			
			// y=0 and y=-10 are where openVitalsUpgradeMenu leaves these panels: -25+25 and
			// -35+25.
			var pos = lifeMenu.transform.position;
			pos.y = 0;
			lifeMenu.transform.position = pos;
			
			pos = energyMenu.transform.position;
			pos.y = -10;
			energyMenu.transform.position = pos;
		}
		else
		{
			warheadMenu.destroy();
			warheadMenu = null;
			propellantMenu.destroy();
			propellantMenu = null;
			loadBoosterMenu.destroy();
			loadBoosterMenu = null;
			
			initSelectedFighterWeaponMenus(selectedWeapon);
			
			// y=5, -5 and -15 match where openWeaponUpgradeMenu leaves them: -25+30, -35+30 and
			// -45+30.
			var pos = warheadMenu.transform.position;
			pos.y = 5;
			warheadMenu.transform.position = pos;
	
			pos = propellantMenu.transform.position;
			pos.y = -5;
			propellantMenu.transform.position = pos;
	
			pos = loadBoosterMenu.transform.position;
			pos.y = -15;
			loadBoosterMenu.transform.position = pos;
		}
	}

	/// <summary>
	/// Mirrors upgrade, but calls sellWeapon on the profile before the same panel rebuild.
	/// </summary>
	public virtual void sell (UpgradeType upgradeType, int usedUpgradePoints)
	{
		if (helpDisplayed)
			displayHelp(false);
		
		if (ignoreInput)
			return;
		
		controller.playUpgradeEffect();
		
		profile.sellWeapon(selectedFighter, selectedWeapon, upgradeType, usedUpgradePoints);
		numberInfo.setNumber(profile.upgradePoints, NumberAlign.CENTER, 1);
		
		if ((upgradeType == UpgradeType.LIFE) || (upgradeType == UpgradeType.ENERGY))
		{
			lifeMenu.destroy();
			lifeMenu = null;
			energyMenu.destroy();
			energyMenu = null;
			
			initVitalsMenus();
			
			var pos = lifeMenu.transform.position;
			pos.y = 0;
			lifeMenu.transform.position = pos;
			
			pos = energyMenu.transform.position;
			pos.y = -10;
			energyMenu.transform.position = pos;
		}
		else
		{
			warheadMenu.destroy();
			warheadMenu = null;
			propellantMenu.destroy();
			propellantMenu = null;
			loadBoosterMenu.destroy();
			loadBoosterMenu = null;
			
			initSelectedFighterWeaponMenus(selectedWeapon);
			
			var pos = warheadMenu.transform.position;
			pos.y = 5;
			warheadMenu.transform.position = pos;
	
			pos = propellantMenu.transform.position;
			pos.y = -5;
			propellantMenu.transform.position = pos;
	
			pos = loadBoosterMenu.transform.position;
			pos.y = -15;
			loadBoosterMenu.transform.position = pos;
		}
	}

	public virtual IEnumerator openVitalsUpgradeMenu ()
	{
		if (helpDisplayed)
			displayHelp(false);
		
		if (ignoreInput)
			yield break;

		// Only WEAPON_SELECT and WEAPON_LOCKED are handled; in any other state nothing moves and
		// state is unchanged.
		switch (state)
		{
			case MenuState.WEAPON_SELECT:
				// The vitals panels are built first and placed below the view so they can slide
				// in.
				initVitalsMenus();
				
				// Without a sell panel, everything moves in one step; with one, the stack moves
				// first and the vitals follow in a second step.
				if (sellMenu == null)
				{
					// Fighters rise 10 and the weapon list 20, while life goes from -25 to 0 and
					// energy from -35 to -10.
					menuMoveInfos[0].menuInfo = fightersMenu;
					menuMoveInfos[0].deltaY = 10;
					menuMoveInfos[0].time = 0.5F;
							
					menuMoveInfos[1].menuInfo = getWeaponSelectMenu();
					menuMoveInfos[1].deltaY = 20;
					menuMoveInfos[1].time = 0.5F;
					
					
					var lifeMenuPosition = lifeMenu.transform.position;
					lifeMenuPosition.y = -25;
					lifeMenu.transform.position = lifeMenuPosition;
					
					
					menuMoveInfos[2].menuInfo = lifeMenu;
					menuMoveInfos[2].deltaY = 25;
					menuMoveInfos[2].time = 0.5F;
		
					
					var energyMenuPosition = energyMenu.transform.position;
					energyMenuPosition.y = -35;
					energyMenu.transform.position = energyMenuPosition;
					
					
					menuMoveInfos[3].menuInfo = energyMenu;
					menuMoveInfos[3].deltaY = 25;
					menuMoveInfos[3].time = 0.5F;
		
					yield return StartCoroutine(moveMenus(4));
				}
				else
				{
					var lifeMenuPosition = lifeMenu.transform.position;
					lifeMenuPosition.y = -25;
					lifeMenu.transform.position = lifeMenuPosition;
					
					
					var energyMenuPosition = energyMenu.transform.position;
					energyMenuPosition.y = -35;
					energyMenu.transform.position = energyMenuPosition;

					
					// This menu drops 5 while the fighters menu, the weapon list and the sell
					// panel rise 5, 15 and 25.
					menuMoveInfos[0].menuInfo = this;
					menuMoveInfos[0].deltaY = -5;
					menuMoveInfos[0].time = 0.5F;
	
					
					menuMoveInfos[1].menuInfo = fightersMenu;
					menuMoveInfos[1].deltaY = 5;
					menuMoveInfos[1].time = 0.5F;
	
					
					menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
					menuMoveInfos[2].deltaY = 15;
					menuMoveInfos[2].time = 0.5F;
	
					
					menuMoveInfos[3].menuInfo = sellMenu;
					menuMoveInfos[3].deltaY = 25;
					menuMoveInfos[3].time = 0.5F;

					yield return StartCoroutine(moveMenus(4));
					
					
					// Second step: life and energy rise 25 to y=0 and y=-10, as in the one-step
					// path.
					menuMoveInfos[0].menuInfo = lifeMenu;
					menuMoveInfos[0].deltaY = 25;
					menuMoveInfos[0].time = 0.5F;

					menuMoveInfos[1].menuInfo = energyMenu;
					menuMoveInfos[1].deltaY = 25;
					menuMoveInfos[1].time = 0.5F;

					yield return StartCoroutine(moveMenus(2));
				}
				
				state = MenuState.VITALS_UPGRADE;
				
				break;
				
			// Reached from the locked-weapon view: the locked panel drops 10 and is destroyed
			// before the vitals panels are built.
			case MenuState.WEAPON_LOCKED:
			{
				// These offsets add to the +5 that each of these three panels got on entering
				// WEAPON_LOCKED: this menu returns to 0, fighters reach +10 and the weapon list
				// +20, the same totals as the direct path without a sell panel.
				menuMoveInfos[0].menuInfo = this;
				menuMoveInfos[0].deltaY = -5;
				menuMoveInfos[0].time = 0.5F;
				
				
				menuMoveInfos[1].menuInfo = fightersMenu;
				menuMoveInfos[1].deltaY = 5;
				menuMoveInfos[1].time = 0.5F;
				
				
				menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
				menuMoveInfos[2].deltaY = 15;
				menuMoveInfos[2].time = 0.5F;
				

				menuMoveInfos[3].menuInfo = weaponLockedMenu;
				menuMoveInfos[3].deltaY = -10;
				menuMoveInfos[3].time = 0.5F;
				
				
				yield return StartCoroutine(moveMenus(4));
				
				
				weaponLockedMenu.destroy();
				weaponLockedMenu = null;
				
				initVitalsMenus();
				
				
				var lifeMenuPosition = lifeMenu.transform.position;
				lifeMenuPosition.y = -25;
				lifeMenu.transform.position = lifeMenuPosition;
				
				
				menuMoveInfos[0].menuInfo = lifeMenu;
				menuMoveInfos[0].deltaY = 25;
				menuMoveInfos[0].time = 0.5F;

				
				var energyMenuPosition = energyMenu.transform.position;
				energyMenuPosition.y = -35;
				energyMenu.transform.position = energyMenuPosition;
				
				
				menuMoveInfos[1].menuInfo = energyMenu;
				menuMoveInfos[1].deltaY = 25;
				menuMoveInfos[1].time = 0.5F;
				
				
				yield return StartCoroutine(moveMenus(2));

				state = MenuState.VITALS_UPGRADE;
				
				break;
			}
		}
	}

	/// <summary>
	/// Opens the panels for one weapon of the selected fighter, either the three upgrade panels or
	/// the locked panel, depending on state and the weapon's lock status.
	/// </summary>
	public virtual IEnumerator openWeaponUpgradeMenu (ActiveWeapon weapon)
	{
		if (helpDisplayed)
			displayHelp(false);
		
		if (ignoreInput)
			yield break;
		
		switch (state)
		{
			case MenuState.WEAPON_SELECT:
				
				selectedWeapon = weapon;
				
				// A true result is followed by use of the three upgrade panels and a false one by
				// use of weaponLockedMenu, so this call must create whichever set matches.
				if (initSelectedFighterWeaponMenus(weapon))
				{
					// The panels start at -25, -35 and -45 and later rise 30 to rest at 5, -5 and
					// -15.
					var warheadMenuPosition = warheadMenu.transform.position;
					warheadMenuPosition.y = -25;
					warheadMenu.transform.position = warheadMenuPosition;
					
					
					var propellantMenuPosition = propellantMenu.transform.position;
					propellantMenuPosition.y = -35;
					propellantMenu.transform.position = propellantMenuPosition;
					
					
					var loadBoosterMenuPosition = loadBoosterMenu.transform.position;
					loadBoosterMenuPosition.y = -45;
					loadBoosterMenu.transform.position = loadBoosterMenuPosition;
		
					// The stack must clear the top first: this menu, the fighters menu and the
					// weapon list rise 5, 15 and 25; with a sell panel, it rises 30 along with the
					// fighters menu and the weapon list.
					if (sellMenu == null)
					{
						menuMoveInfos[0].menuInfo = this;
						menuMoveInfos[0].deltaY = 5;
						menuMoveInfos[0].time = 0.5F;
						
						menuMoveInfos[1].menuInfo = fightersMenu;
						menuMoveInfos[1].deltaY = 15;
						menuMoveInfos[1].time = 0.5F;
						
						menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[2].deltaY = 25;
						menuMoveInfos[2].time = 0.5F;
						
						yield return StartCoroutine(moveMenus(3));
					}
					else
					{
						menuMoveInfos[0].menuInfo = sellMenu;
						menuMoveInfos[0].deltaY = 30;
						menuMoveInfos[0].time = 0.5F;
						
						menuMoveInfos[1].menuInfo = fightersMenu;
						menuMoveInfos[1].deltaY = 10;
						menuMoveInfos[1].time = 0.5F;
						
						menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[2].deltaY = 20;
						menuMoveInfos[2].time = 0.5F;
						
						yield return StartCoroutine(moveMenus(3));
					}
					
					
					// Only after the stack has moved do the three upgrade panels slide in
					// together.
					menuMoveInfos[0].menuInfo = warheadMenu;
					menuMoveInfos[0].deltaY = 30;
					menuMoveInfos[0].time = 0.5F;
					
					menuMoveInfos[1].menuInfo = propellantMenu;
					menuMoveInfos[1].deltaY = 30;
					menuMoveInfos[1].time = 0.5F;
					
					menuMoveInfos[2].menuInfo = loadBoosterMenu;
					menuMoveInfos[2].deltaY = 30;
					menuMoveInfos[2].time = 0.5F;
					
					yield return StartCoroutine(moveMenus(3));
		
					state = MenuState.WEAPON_UPGRADE;
				}
				else
				{
					if (sellMenu == null)
					{
						// This menu, the fighters menu and the weapon list rise 5, and the locked
						// panel rises from -25 to -15 in the same step.
						menuMoveInfos[0].menuInfo = this;
						menuMoveInfos[0].deltaY = 5;
						menuMoveInfos[0].time = 0.5F;

						menuMoveInfos[1].menuInfo = fightersMenu;
						menuMoveInfos[1].deltaY = 5;
						menuMoveInfos[1].time = 0.5F;
						
						menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[2].deltaY = 5;
						menuMoveInfos[2].time = 0.5F;
						
						
						var weaponLockedMenuPosition = weaponLockedMenu.transform.position;
						weaponLockedMenuPosition.y = -25;
						weaponLockedMenu.transform.position = weaponLockedMenuPosition;


						menuMoveInfos[3].menuInfo = weaponLockedMenu;
						menuMoveInfos[3].deltaY = 10;
						menuMoveInfos[3].time = 0.5F;
				
						yield return StartCoroutine(moveMenus(4));

					}
					else
					{
						// With a sell panel, it first drops 10 and is destroyed, then the locked
						// panel rises alone from -25 to -15.
						var weaponLockedMenuPosition = weaponLockedMenu.transform.position;
						weaponLockedMenuPosition.y = -25;
						weaponLockedMenu.transform.position = weaponLockedMenuPosition;
						
						
						menuMoveInfos[0].menuInfo = sellMenu;
						menuMoveInfos[0].deltaY = -10;
						menuMoveInfos[0].time = 0.5F;
						
						yield return StartCoroutine(moveMenus(1));
						
						
						sellMenu.destroy ();
						sellMenu = null;
						
						
						menuMoveInfos[0].menuInfo = weaponLockedMenu;
						menuMoveInfos[0].deltaY = 10;
						menuMoveInfos[0].time = 0.5F;
				
						yield return StartCoroutine(moveMenus(1));
					}
		
				
					state = MenuState.WEAPON_LOCKED;
				}
			
				break;
				
			// Picking the weapon that is already shown does nothing.
			case MenuState.WEAPON_LOCKED:

				if (selectedWeapon != weapon)
				{
					selectedWeapon = weapon;
					
					// Locked to locked: the panel drops from -15 to -25, is rebuilt for the new
					// weapon at -25, and rises back to -15.
					if (isSelectedFighterWeaponLocked(weapon))
					{
						menuMoveInfos[0].menuInfo = weaponLockedMenu;
						menuMoveInfos[0].deltaY = -10;
						menuMoveInfos[0].time = 0.5F;
						
						yield return StartCoroutine(moveMenus(1));
						
						
						weaponLockedMenu.destroy();
						weaponLockedMenu = null;
						
						initSelectedFighterWeaponMenus (weapon);
						
						
						var weaponLockedMenuPosition = weaponLockedMenu.transform.position;
						weaponLockedMenuPosition.y = -25;
						weaponLockedMenu.transform.position = weaponLockedMenuPosition;
						
						
						menuMoveInfos[0].menuInfo = weaponLockedMenu;
						menuMoveInfos[0].deltaY = 10;
						menuMoveInfos[0].time = 0.5F;
				
						yield return StartCoroutine(moveMenus(1));
					}
					else
					{
						// Locked to unlocked: fighters +10 and the weapon list +20, added to the
						// earlier +5, give +15 and +25 as on the direct WEAPON_SELECT path; the
						// locked panel drops 30 out of the way.
						menuMoveInfos[0].menuInfo = fightersMenu;
						menuMoveInfos[0].deltaY = 10;
						menuMoveInfos[0].time = 0.5F;
						
						menuMoveInfos[1].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[1].deltaY = 20;
						menuMoveInfos[1].time = 0.5F;
						
						menuMoveInfos[2].menuInfo = weaponLockedMenu;
						menuMoveInfos[2].deltaY = -30;
						menuMoveInfos[2].time = 0.5F;

						yield return StartCoroutine(moveMenus(3));
				
						weaponLockedMenu.destroy();
						weaponLockedMenu = null;
						
						initSelectedFighterWeaponMenus (weapon);
						
						
						var warheadMenuPosition = warheadMenu.transform.position;
						warheadMenuPosition.y = -25;
						warheadMenu.transform.position = warheadMenuPosition;
						
						
						var propellantMenuPosition = propellantMenu.transform.position;
						propellantMenuPosition.y = -35;
						propellantMenu.transform.position = propellantMenuPosition;
	
						
						var loadBoosterMenuPosition = loadBoosterMenu.transform.position;
						loadBoosterMenuPosition.y = -45;
						loadBoosterMenu.transform.position = loadBoosterMenuPosition;
		
						menuMoveInfos[0].menuInfo = warheadMenu;
						menuMoveInfos[0].deltaY = 30;
						menuMoveInfos[0].time = 0.5F;
	
						menuMoveInfos[1].menuInfo = propellantMenu;
						menuMoveInfos[1].deltaY = 30;
						menuMoveInfos[1].time = 0.5F;

						menuMoveInfos[2].menuInfo = loadBoosterMenu;
						menuMoveInfos[2].deltaY = 30;
						menuMoveInfos[2].time = 0.5F;

						yield return StartCoroutine(moveMenus(3));
			
						// Only the unlocked path changes state; a locked-to-locked switch stays in
						// WEAPON_LOCKED.
						state = MenuState.WEAPON_UPGRADE;
					}
				}
				
				break;
		}
	}
}
