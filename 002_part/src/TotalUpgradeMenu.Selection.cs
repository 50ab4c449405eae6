/*
 * Runs the upgrade menu's transitions between fighter selection, weapon selection and the locked,
 * weapon-upgrade and vitals-upgrade screens as coroutines that slide menu panels up or down. Each
 * step fills slots of the shared menuMoveInfos array with a panel, a vertical offset and a
 * duration, then waits on moveMenus with the count of slots it filled. Slots keep values from
 * earlier steps, so every step sets menuInfo, deltaY and time for each slot it counts. Panels
 * leaving the screen are destroyed only after their slide finishes, and a new sell menu is
 * instantiated at y -25 before being slid in. The state field records which layout is showing,
 * picks the branch, and is updated once the slides are done.
 */
using System.Collections;
using UnityEngine;

public partial class TotalUpgradeMenu : LevelMenuInfo
{
	/// <summary>
	/// Coroutine for picking a fighter. From FIGHTER_SELECT it raises this menu and the fighters
	/// menu and brings in that fighter's weapon menu. From WEAPON_SELECT or WEAPON_LOCKED it swaps
	/// the panels for the new fighter. Picking the fighter that is already selected in those two
	/// states moves nothing, and any other state only waits the final frame.
	/// </summary>
	public IEnumerator selectFighter(FighterType fighterType)
	{
		// Help is closed before the ignoreInput check, so a tap during a transition still
		// dismisses it.
		if (helpDisplayed)
		{
			displayHelp(false);
		}

		if (ignoreInput)
		{
			yield break;
		}

		// Built before the switch because most branches test count to decide whether a sell menu
		// is shown.
		FighterSellData fighterSellData = createFighterSellData(fighterType);

		switch (state)
		{
			case MenuState.FIGHTER_SELECT:
				// Worked offsets: with nothing to sell, this menu and the fighters menu rise 5 and
				// the weapon menu 15. With a sell menu the values become 10, 10 and 20, and the
				// sell menu gets 10. selectWeaponSelectMenu undoes exactly these amounts when the
				// back button is used.
				selectedFighter = fighterType;
				menuMoveInfos[0].menuInfo = this;
				menuMoveInfos[0].deltaY = 5f;
				menuMoveInfos[0].time = 0.5f;
				menuMoveInfos[1].menuInfo = fightersMenu;
				menuMoveInfos[1].deltaY = 5f;
				menuMoveInfos[1].time = 0.5f;
				menuMoveInfos[2].menuInfo = createWeaponSelectMenu(fighterType);
				menuMoveInfos[2].deltaY = 15f;
				menuMoveInfos[2].time = 0.5f;
				if (fighterSellData.count > 0)
				{
					// The sell menu is created from the sellMenuGO prefab and placed at y -25,
					// then slid in with the other panels.
					sellMenu = (SellMenu)instantiate(sellMenuGO).GetComponent(typeof(SellMenu));
					sellMenu.init(this, fighterSellData);
					Vector3 sellMenuPosition = sellMenu.transform.position;
					sellMenuPosition.y = -25f;
					sellMenu.transform.position = sellMenuPosition;
					menuMoveInfos[0].deltaY = 10f;
					menuMoveInfos[1].deltaY = 10f;
					menuMoveInfos[2].deltaY = 20f;
					menuMoveInfos[3].menuInfo = sellMenu;
					menuMoveInfos[3].deltaY = 10f;
					menuMoveInfos[3].time = 0.5f;
					yield return StartCoroutine_Auto(
						moveMenus(4)
					);
				}
				else
				{
					yield return StartCoroutine_Auto(
						moveMenus(3)
					);
				}
				// The state changes only after the slide has finished. backButton is shown here
				// and hidden again when the player returns to fighter selection.
				state = MenuState.WEAPON_SELECT;
				backButton.SetActive(true);
				break;
			// Switching fighters runs in two phases. The old weapon menu, plus the sell menu if
			// there is one, slides out and is cleaned up. Then the new fighter's panels slide in.
			case MenuState.WEAPON_SELECT:
				if (selectedFighter != fighterType)
				{
					selectedFighter = fighterType;
					// Weapon menu out by 15, or by 20 when a sell menu sits below it, and the sell
					// menu goes down 10. These mirror the offsets used to bring them in.
					menuMoveInfos[0].menuInfo = getWeaponSelectMenu();
					menuMoveInfos[0].deltaY = -15f;
					menuMoveInfos[0].time = 0.5f;
					if (sellMenu == null)
					{
						yield return StartCoroutine_Auto(
							moveMenus(1)
						);
					}
					else
					{
						menuMoveInfos[0].deltaY = -20f;
						menuMoveInfos[1].menuInfo = sellMenu;
						menuMoveInfos[1].deltaY = -10f;
						menuMoveInfos[1].time = 0.5f;
						yield return StartCoroutine_Auto(
							moveMenus(2)
						);
					}
					cleanWeaponSelectMenus();
					// A Unity object converts to false once destroyed, so this tests whether a
					// sell menu is still live.
					if (sellMenu)
					{
						sellMenu.destroy();
						sellMenu = null;
						// The layout is already at the sell-menu height, so only a new weapon menu
						// (+20) and a new sell menu are slid in.
						if (fighterSellData.count > 0)
						{
							menuMoveInfos[0].menuInfo = createWeaponSelectMenu(fighterType);
							menuMoveInfos[0].deltaY = 20f;
							menuMoveInfos[0].time = 0.5f;
							sellMenu = (SellMenu)instantiate(sellMenuGO).GetComponent(typeof(SellMenu));
							sellMenu.init(this, fighterSellData);
							Vector3 sellMenuPosition = sellMenu.transform.position;
							sellMenuPosition.y = -25f;
							sellMenu.transform.position = sellMenuPosition;
							menuMoveInfos[1].menuInfo = sellMenu;
							menuMoveInfos[1].deltaY = 10f;
							menuMoveInfos[1].time = 0.5f;
							yield return StartCoroutine_Auto(
								moveMenus(2)
							);
						}
						else
						{
							// The new fighter has nothing to sell, so this menu and the fighters
							// menu drop 5. Example: 10 up from the sell layout minus 5 gives the
							// 5-up layout that selling-free fighters use.
							menuMoveInfos[0].menuInfo = this;
							menuMoveInfos[0].deltaY = -5f;
							menuMoveInfos[0].time = 0.5f;
							menuMoveInfos[1].menuInfo = fightersMenu;
							menuMoveInfos[1].deltaY = -5f;
							menuMoveInfos[1].time = 0.5f;
							menuMoveInfos[2].menuInfo = createWeaponSelectMenu(fighterType);
							menuMoveInfos[2].deltaY = 15f;
							menuMoveInfos[2].time = 0.5f;
							yield return StartCoroutine_Auto(
								moveMenus(3)
							);
						}
					}
					else if (fighterSellData.count > 0)
					{
						menuMoveInfos[0].menuInfo = this;
						menuMoveInfos[0].deltaY = 10f;
						menuMoveInfos[0].time = 0.5f;
						menuMoveInfos[1].menuInfo = fightersMenu;
						menuMoveInfos[1].deltaY = 10f;
						menuMoveInfos[1].time = 0.5f;
						menuMoveInfos[2].menuInfo = createWeaponSelectMenu(fighterType);
						menuMoveInfos[2].deltaY = 20f;
						menuMoveInfos[2].time = 0.5f;
						sellMenu = (SellMenu)instantiate(sellMenuGO).GetComponent(typeof(SellMenu));
						sellMenu.init(this, fighterSellData);
						Vector3 sellMenuPosition = sellMenu.transform.position;
						sellMenuPosition.y = -25f;
						sellMenu.transform.position = sellMenuPosition;
						menuMoveInfos[3].menuInfo = sellMenu;
						menuMoveInfos[3].deltaY = 10f;
						menuMoveInfos[3].time = 0.5f;
						// When this menu is already above y 9, this menu and the fighters menu
						// rise only 5 instead of 10.
						if (transform.position.y > 9f)
						{
							menuMoveInfos[0].deltaY = 5f;
							menuMoveInfos[1].deltaY = 5f;
						}
						yield return StartCoroutine_Auto(
							moveMenus(4)
						);
					}
					else
					{
						menuMoveInfos[0].menuInfo = createWeaponSelectMenu(fighterType);
						menuMoveInfos[0].deltaY = 15f;
						menuMoveInfos[0].time = 0.5f;
						yield return StartCoroutine_Auto(
							moveMenus(1)
						);
					}
				}
				break;
			// Leaving the locked-weapon screen for a different fighter. The locked panel is
			// destroyed after it slides out, and the state returns to WEAPON_SELECT.
			case MenuState.WEAPON_LOCKED:
				if (selectedFighter != fighterType)
				{
					selectedFighter = fighterType;
					if (fighterSellData.count > 0)
					{
						// This branch moves only the weapon menu and the locked panel. This menu
						// and the fighters menu stay where they are.
						menuMoveInfos[0].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[0].deltaY = -20f;
						menuMoveInfos[0].time = 0.5f;
						menuMoveInfos[1].menuInfo = weaponLockedMenu;
						menuMoveInfos[1].deltaY = -10f;
						menuMoveInfos[1].time = 0.5f;
						yield return StartCoroutine_Auto(
							moveMenus(2)
						);
						cleanWeaponSelectMenus();
						weaponLockedMenu.destroy();
						weaponLockedMenu = null;
						menuMoveInfos[0].menuInfo = createWeaponSelectMenu(fighterType);
						menuMoveInfos[0].deltaY = 20f;
						menuMoveInfos[0].time = 0.5f;
						sellMenu = (SellMenu)instantiate(sellMenuGO).GetComponent(typeof(SellMenu));
						sellMenu.init(this, fighterSellData);
						Vector3 sellMenuPosition = sellMenu.transform.position;
						sellMenuPosition.y = -25f;
						sellMenu.transform.position = sellMenuPosition;
						menuMoveInfos[1].menuInfo = sellMenu;
						menuMoveInfos[1].deltaY = 10f;
						menuMoveInfos[1].time = 0.5f;
						yield return StartCoroutine_Auto(
							moveMenus(2)
						);
					}
					else
					{
						// Nothing to sell, so all four panels move down, including this menu and
						// the fighters menu at -5. After that, the new weapon menu comes in with
						// the usual +15.
						menuMoveInfos[0].menuInfo = this;
						menuMoveInfos[0].deltaY = -5f;
						menuMoveInfos[0].time = 0.5f;
						menuMoveInfos[1].menuInfo = fightersMenu;
						menuMoveInfos[1].deltaY = -5f;
						menuMoveInfos[1].time = 0.5f;
						menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[2].deltaY = -20f;
						menuMoveInfos[2].time = 0.5f;
						menuMoveInfos[3].menuInfo = weaponLockedMenu;
						menuMoveInfos[3].deltaY = -20f;
						menuMoveInfos[3].time = 0.5f;
						yield return StartCoroutine_Auto(
							moveMenus(4)
						);
						cleanWeaponSelectMenus();
						weaponLockedMenu.destroy();
						weaponLockedMenu = null;
						menuMoveInfos[0].menuInfo = createWeaponSelectMenu(fighterType);
						menuMoveInfos[0].deltaY = 15f;
						menuMoveInfos[0].time = 0.5f;
						yield return StartCoroutine_Auto(
							moveMenus(1)
						);
					}
					// Set only when the fighter actually changed. Re-picking the same fighter
					// leaves WEAPON_LOCKED in place.
					state = MenuState.WEAPON_SELECT;
				}
				break;
		}
		// Waits one more frame before the coroutine ends, on every path that does not return
		// early.
		yield return null;
	}

	/// <summary>
	/// Coroutine for backing out one level. WEAPON_SELECT returns to FIGHTER_SELECT. WEAPON_LOCKED,
	/// WEAPON_UPGRADE and VITALS_UPGRADE all return to WEAPON_SELECT after their own panels slide
	/// away and are destroyed.
	/// </summary>
	public IEnumerator selectWeaponSelectMenu()
	{
		if (helpDisplayed)
		{
			displayHelp(false);
		}

		if (ignoreInput)
		{
			yield break;
		}

		// Stays null until a branch that needs it builds it for selectedFighter.
		FighterSellData fighterSellData = null;

		switch (state)
		{
			case MenuState.WEAPON_SELECT:
				menuMoveInfos[0].menuInfo = this;
				menuMoveInfos[0].deltaY = -5f;
				menuMoveInfos[0].time = 0.5f;
				menuMoveInfos[1].menuInfo = fightersMenu;
				menuMoveInfos[1].deltaY = -5f;
				menuMoveInfos[1].time = 0.5f;
				// The weapon menu's LEDs are reset only when it is a GeneralWeaponsMenu.
				GeneralWeaponsMenu weaponsMenu = getWeaponSelectMenu() as GeneralWeaponsMenu;
				if (weaponsMenu)
				{
					weaponsMenu.ledsOn(0);
				}
				menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
				menuMoveInfos[2].deltaY = -15f;
				menuMoveInfos[2].time = 0.5f;
				if (sellMenu == null)
				{
					yield return StartCoroutine_Auto(
						moveMenus(3)
					);
				}
				else
				{
					// With a sell menu showing, the reverse offsets are -10, -10 and -20, plus -10
					// for the sell menu, matching the rise made in selectFighter.
					menuMoveInfos[0].deltaY = -10f;
					menuMoveInfos[1].deltaY = -10f;
					menuMoveInfos[2].deltaY = -20f;
					menuMoveInfos[3].menuInfo = sellMenu;
					menuMoveInfos[3].deltaY = -10f;
					menuMoveInfos[3].time = 0.5f;
					yield return StartCoroutine_Auto(
						moveMenus(4)
					);
					// Destroyed only after moveMenus returns, so it is not removed in the middle
					// of its slide.
					sellMenu.destroy();
					sellMenu = null;
				}
				cleanWeaponSelectMenus();
				state = MenuState.FIGHTER_SELECT;
				fightersMenu.ledsOn(0);
				// Hidden because fighter selection is the top level.
				backButton.SetActive(false);
				break;
			case MenuState.WEAPON_LOCKED:
				fighterSellData = createFighterSellData(selectedFighter);
				// When the fighter has items to sell, only the locked panel leaves (-10). A fresh
				// sell menu then slides up 10 from y -25 into the space it left.
				if (fighterSellData.count > 0)
				{
					menuMoveInfos[0].menuInfo = weaponLockedMenu;
					menuMoveInfos[0].deltaY = -10f;
					menuMoveInfos[0].time = 0.5f;
					yield return StartCoroutine_Auto(
						moveMenus(1)
					);
					weaponLockedMenu.destroy();
					weaponLockedMenu = null;
					sellMenu = (SellMenu)instantiate(sellMenuGO).GetComponent(typeof(SellMenu));
					sellMenu.init(this, fighterSellData);
					Vector3 sellMenuPosition = sellMenu.transform.position;
					sellMenuPosition.y = -25f;
					sellMenu.transform.position = sellMenuPosition;
					menuMoveInfos[0].menuInfo = sellMenu;
					menuMoveInfos[0].deltaY = 10f;
					menuMoveInfos[0].time = 0.5f;
					yield return StartCoroutine_Auto(
						moveMenus(1)
					);
				}
				else
				{
					menuMoveInfos[0].menuInfo = this;
					menuMoveInfos[0].deltaY = -5f;
					menuMoveInfos[0].time = 0.5f;
					menuMoveInfos[1].menuInfo = fightersMenu;
					menuMoveInfos[1].deltaY = -5f;
					menuMoveInfos[1].time = 0.5f;
					((GeneralWeaponsMenu)getWeaponSelectMenu()).ledsOn(0);
					menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
					menuMoveInfos[2].deltaY = -5f;
					menuMoveInfos[2].time = 0.5f;
					menuMoveInfos[3].menuInfo = weaponLockedMenu;
					menuMoveInfos[3].deltaY = -10f;
					menuMoveInfos[3].time = 0.5f;
					yield return StartCoroutine_Auto(
						moveMenus(4)
					);
					weaponLockedMenu.destroy();
					weaponLockedMenu = null;
				}
				state = MenuState.WEAPON_SELECT;
				break;
			// The three upgrade panels each drop 30 and are destroyed. Then the weapon-select
			// layout is rebuilt: with the sell menu, without it, or with a new one.
			case MenuState.WEAPON_UPGRADE:
				menuMoveInfos[0].menuInfo = warheadMenu;
				menuMoveInfos[0].deltaY = -30f;
				menuMoveInfos[0].time = 0.5f;
				menuMoveInfos[1].menuInfo = propellantMenu;
				menuMoveInfos[1].deltaY = -30f;
				menuMoveInfos[1].time = 0.5f;
				menuMoveInfos[2].menuInfo = loadBoosterMenu;
				menuMoveInfos[2].deltaY = -30f;
				menuMoveInfos[2].time = 0.5f;
				yield return StartCoroutine_Auto(
					moveMenus(3)
				);
				warheadMenu.destroy();
				warheadMenu = null;
				propellantMenu.destroy();
				propellantMenu = null;
				loadBoosterMenu.destroy();
				loadBoosterMenu = null;
				if (sellMenu != null)
				{
					// The existing sell menu is given sell data rebuilt for selectedFighter before
					// it moves back down 30.
					fighterSellData = createFighterSellData(selectedFighter);
					sellMenu.init(this, fighterSellData);
					// This menu is not moved in this branch. Only the fighters menu, the weapon
					// menu and the sell menu slide.
					menuMoveInfos[0].menuInfo = fightersMenu;
					menuMoveInfos[0].deltaY = -10f;
					menuMoveInfos[0].time = 0.5f;
					((GeneralWeaponsMenu)getWeaponSelectMenu()).ledsOn(0);
					menuMoveInfos[1].menuInfo = getWeaponSelectMenu();
					menuMoveInfos[1].deltaY = -20f;
					menuMoveInfos[1].time = 0.5f;
					menuMoveInfos[2].menuInfo = sellMenu;
					menuMoveInfos[2].deltaY = -30f;
					menuMoveInfos[2].time = 0.5f;
					yield return StartCoroutine_Auto(
						moveMenus(3)
					);
				}
				else
				{
					fighterSellData = createFighterSellData(selectedFighter);
					if (fighterSellData.count > 0)
					{
						menuMoveInfos[0].menuInfo = fightersMenu;
						menuMoveInfos[0].deltaY = -10f;
						menuMoveInfos[0].time = 0.5f;
						((GeneralWeaponsMenu)getWeaponSelectMenu()).ledsOn(0);
						menuMoveInfos[1].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[1].deltaY = -20f;
						menuMoveInfos[1].time = 0.5f;
						sellMenu = (SellMenu)instantiate(sellMenuGO).GetComponent(typeof(SellMenu));
						sellMenu.init(this, fighterSellData);
						Vector3 sellMenuPosition = sellMenu.transform.position;
						sellMenuPosition.y = -25f;
						sellMenu.transform.position = sellMenuPosition;
						menuMoveInfos[2].menuInfo = sellMenu;
						menuMoveInfos[2].deltaY = 10f;
						menuMoveInfos[2].time = 0.5f;
						yield return StartCoroutine_Auto(
							moveMenus(3)
						);
					}
					else
					{
						// Nothing to sell: this menu -5, fighters menu -15 and weapon menu -25.
						menuMoveInfos[0].menuInfo = this;
						menuMoveInfos[0].deltaY = -5f;
						menuMoveInfos[0].time = 0.5f;
						menuMoveInfos[1].menuInfo = fightersMenu;
						menuMoveInfos[1].deltaY = -15f;
						menuMoveInfos[1].time = 0.5f;
						((GeneralWeaponsMenu)getWeaponSelectMenu()).ledsOn(0);
						menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[2].deltaY = -25f;
						menuMoveInfos[2].time = 0.5f;
						yield return StartCoroutine_Auto(
							moveMenus(3)
						);
					}
				}
				state = MenuState.WEAPON_SELECT;
				break;
			// Same pattern as WEAPON_UPGRADE, but with the life and energy panels dropping 25.
			case MenuState.VITALS_UPGRADE:
				menuMoveInfos[0].menuInfo = lifeMenu;
				menuMoveInfos[0].deltaY = -25f;
				menuMoveInfos[0].time = 0.5f;
				menuMoveInfos[1].menuInfo = energyMenu;
				menuMoveInfos[1].deltaY = -25f;
				menuMoveInfos[1].time = 0.5f;
				yield return StartCoroutine_Auto(
					moveMenus(2)
				);
				lifeMenu.destroy();
				lifeMenu = null;
				energyMenu.destroy();
				energyMenu = null;
				if (sellMenu != null)
				{
					fighterSellData = createFighterSellData(selectedFighter);
					sellMenu.init(this, fighterSellData);
					// Here this menu rises 5 while the other panels fall, unlike the
					// weapon-upgrade return.
					menuMoveInfos[0].menuInfo = this;
					menuMoveInfos[0].deltaY = 5f;
					menuMoveInfos[0].time = 0.5f;
					menuMoveInfos[1].menuInfo = fightersMenu;
					menuMoveInfos[1].deltaY = -5f;
					menuMoveInfos[1].time = 0.5f;
					((GeneralWeaponsMenu)getWeaponSelectMenu()).ledsOn(0);
					menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
					menuMoveInfos[2].deltaY = -15f;
					menuMoveInfos[2].time = 0.5f;
					menuMoveInfos[3].menuInfo = sellMenu;
					menuMoveInfos[3].deltaY = -25f;
					menuMoveInfos[3].time = 0.5f;
					yield return StartCoroutine_Auto(
						moveMenus(4)
					);
				}
				else
				{
					fighterSellData = createFighterSellData(selectedFighter);
					if (fighterSellData.count > 0)
					{
						menuMoveInfos[0].menuInfo = this;
						menuMoveInfos[0].deltaY = 5f;
						menuMoveInfos[0].time = 0.5f;
						menuMoveInfos[1].menuInfo = fightersMenu;
						menuMoveInfos[1].deltaY = -5f;
						menuMoveInfos[1].time = 0.5f;
						((GeneralWeaponsMenu)getWeaponSelectMenu()).ledsOn(0);
						menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[2].deltaY = -15f;
						menuMoveInfos[2].time = 0.5f;
						sellMenu = (SellMenu)instantiate(sellMenuGO).GetComponent(typeof(SellMenu));
						sellMenu.init(this, fighterSellData);
						Vector3 sellMenuPosition = sellMenu.transform.position;
						sellMenuPosition.y = -25f;
						sellMenu.transform.position = sellMenuPosition;
						menuMoveInfos[3].menuInfo = sellMenu;
						menuMoveInfos[3].deltaY = 10f;
						menuMoveInfos[3].time = 0.5f;
						yield return StartCoroutine_Auto(
							moveMenus(4)
						);
					}
					else
					{
						// Nothing to sell and no sell menu: only the fighters menu (-10) and the
						// weapon menu (-20) move.
						menuMoveInfos[0].menuInfo = fightersMenu;
						menuMoveInfos[0].deltaY = -10f;
						menuMoveInfos[0].time = 0.5f;
						((GeneralWeaponsMenu)getWeaponSelectMenu()).ledsOn(0);
						menuMoveInfos[1].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[1].deltaY = -20f;
						menuMoveInfos[1].time = 0.5f;
						yield return StartCoroutine_Auto(
							moveMenus(2)
						);
					}
				}
				state = MenuState.WEAPON_SELECT;
				break;
		}

		// Final frame wait before the coroutine ends.
		yield return null;
	}
}
