/*
 * Slides the upgrade screen's stacked menus in and out as the player moves between fighter
 * selection, weapon selection, locked screens and the upgrade sub-menus. Each step fills the
 * shared menuMoveInfos entries with a menu, a vertical offset and a duration, then runs moveMenus
 * over the first N entries, which blocks input until the longest slide ends. New child menus are
 * instantiated from prefab fields, parked at y -25 and slid up; closing menus slide down first and
 * are destroyed and nulled after the slide. The state field records which level of the stack is
 * showing, and openWeaponsMenu and backAction branch on it, while clean tears everything down.
 */
using UnityEngine;
using System.Collections;

public partial class TotalUpgradeMenu : LevelMenuInfo 
{
	public virtual IEnumerator openWeaponsMenu(FighterType fighterType)
	{
		// Help is hidden before the input check, so a press during a running slide still closes
		// the help panel.
		if(helpDisplayed) displayHelp(false);
		
		// ignoreInput is raised by moveMenus for the length of a slide; a request arriving then is
		// dropped, not queued.
		if(ignoreInput) yield break;
		
		// Built up front because each branch decides by its count whether a sell menu joins the
		// layout.
		FighterSellData fighterSellData = createFighterSellData(fighterType);
		
		switch(state)
		{
			// The first pick raises this menu and the fighters menu by 5 and brings the new
			// weapons menu from its parked y -25 up 15 to -10.
			case MenuState.FIGHTER_SELECT:
				selectedFighter = fighterType;
				menuMoveInfos[0].menuInfo = this;
				menuMoveInfos[0].deltaY = 5.0f;
				menuMoveInfos[0].time = 0.5f;		
				
				menuMoveInfos[1].menuInfo = fightersMenu;
				menuMoveInfos[1].deltaY = 5.0f;
				menuMoveInfos[1].time = 0.5f;		
				
				menuMoveInfos[2].menuInfo = createWeaponSelectMenu(fighterType);
				menuMoveInfos[2].deltaY = 15.0f;
				menuMoveInfos[2].time = 0.5f;
				
				// With sale data every offset grows by 5 to leave room: the top two rise 10, the
				// weapons menu 20 to y -5, and the sell menu 10 from -25 to -15.
				if(fighterSellData.count > 0)
				{
					sellMenu = instantiate(sellMenuGO).GetComponent(typeof(SellMenu)) as SellMenu;
					sellMenu.init(this, fighterSellData);
					
					Vector3 sellMenuPosition = sellMenu.transform.position;
					sellMenuPosition.y = -25.0f;
					sellMenu.transform.position = sellMenuPosition;
					
					menuMoveInfos[0].deltaY = 10.0f;
					menuMoveInfos[1].deltaY = 10.0f;
					menuMoveInfos[2].deltaY = 20.0f;
					menuMoveInfos[3].menuInfo = sellMenu;
					menuMoveInfos[3].deltaY = 10.0f;
					menuMoveInfos[3].time = 0.5f;			
					
					// Only the first count entries are read, so the leftover entries from earlier
					// calls are ignored.
					yield return StartCoroutine(moveMenus(4));
				}
				else
				{
					yield return StartCoroutine(moveMenus(3));
				}
				
				// State and the back button change only after the slide has finished.
				state = MenuState.WEAPON_SELECT;
				
				backButton.SetActive(true);
				
				break;
			case MenuState.WEAPON_SELECT:
				// Picking the fighter already shown does nothing; otherwise the current weapons or
				// locked menu is slid out and replaced.
				if(selectedFighter != fighterType)
				{
					selectedFighter = fighterType;
					menuMoveInfos[0].menuInfo = getWeaponSelectMenu();
					menuMoveInfos[0].deltaY = -15.0f;
					menuMoveInfos[0].time = 0.5f;	
					
					if(sellMenu == null)
					{
						// Without a sell menu the weapons menu sits at y -10, so -15 returns it to
						// the parked -25.
						yield return StartCoroutine(moveMenus(1));
					}
					else
					{
						// With a sell menu the weapons menu sat 5 higher, so it drops 20 and the
						// sell menu drops 10 to -25.
						menuMoveInfos[0].deltaY = -20.0f;
						
						menuMoveInfos[1].menuInfo = sellMenu;
						menuMoveInfos[1].deltaY = -10.0f;
						menuMoveInfos[1].time = 0.5f;	
						
						yield return StartCoroutine(moveMenus(2));
					}
					// Destroys whichever weapon or locked menu was open so the next create starts
					// from an empty set.
					cleanWeaponSelectMenus();
					
					if(sellMenu) //Check for object because WarningMenu can destroy it
					{
						sellMenu.destroy();
						sellMenu = null;
						
						// The top menus already hold the raised sell layout, so only the new
						// weapons menu (+20) and a fresh sell menu for the new fighter (+10) move.
						if(fighterSellData.count > 0) //Just move weapons & upgrades menu + create sell menu
						{
							menuMoveInfos[0].menuInfo = createWeaponSelectMenu(fighterType);
							menuMoveInfos[0].deltaY = 20.0f;
							menuMoveInfos[0].time = 0.5f;
														
							sellMenu = instantiate(sellMenuGO).GetComponent(typeof(SellMenu)) as SellMenu;
							sellMenu.init(this, fighterSellData);
							
							Vector3 sellMenuPosition = sellMenu.transform.position;
							sellMenuPosition.y = -25.0f;
							sellMenu.transform.position = sellMenuPosition;
							
							menuMoveInfos[1].menuInfo = sellMenu;
							menuMoveInfos[1].deltaY = 10.0f;
							menuMoveInfos[1].time = 0.5f;	
							
							yield return StartCoroutine(moveMenus(2));
						}
						else //Move fightermenu, upgrades & weaponsmenu or just weapons and upgrades menus
						{
							//Do this because when sellmenu was open the fighters and upgrades menus were
							//positioned different
							menuMoveInfos[0].menuInfo = this;
							// The new fighter has nothing to sell, so the top two drop 5 back to
							// the layout used without a sell menu.
							menuMoveInfos[0].deltaY = -5.0f;
							menuMoveInfos[0].time = 0.5f;		
							
							menuMoveInfos[1].menuInfo = fightersMenu;
							menuMoveInfos[1].deltaY = -5.0f;
							menuMoveInfos[1].time = 0.5f;		
							
							menuMoveInfos[2].menuInfo = createWeaponSelectMenu(fighterType);
							menuMoveInfos[2].deltaY = 15.0f;
							menuMoveInfos[2].time = 0.5f;
							
							yield return StartCoroutine(moveMenus(3));
						}
					}
					else
					{
						// No sell menu was open but the new fighter has one, so the top menus move
						// up and the full four-menu layout is built.
						if(fighterSellData.count > 0)
						{
							//Move fightermenu, upgrades & weaponsmenu
							menuMoveInfos[0].menuInfo = this;
							menuMoveInfos[0].deltaY = 10.0f;
							menuMoveInfos[0].time = 0.5f;		

						
							menuMoveInfos[1].menuInfo = fightersMenu;
							menuMoveInfos[1].deltaY = 10.0f;
							menuMoveInfos[1].time = 0.5f;				
						
							menuMoveInfos[2].menuInfo = createWeaponSelectMenu(fighterType);
							menuMoveInfos[2].deltaY = 20.0f;
							menuMoveInfos[2].time = 0.5f;
							
							sellMenu = instantiate(sellMenuGO).GetComponent(typeof(SellMenu)) as SellMenu;
							sellMenu.init(this, fighterSellData);
							
							Vector3 sellMenuPosition = sellMenu.transform.position;
							sellMenuPosition.y = -25.0f;
							sellMenu.transform.position = sellMenuPosition;
							
							menuMoveInfos[3].menuInfo = sellMenu;
							menuMoveInfos[3].deltaY = 10.0f;
							menuMoveInfos[3].time = 0.5f;			

							//Included beacuese game menu is so short
							if(transform.position.y > 9.0f)
							{
								// When this menu already stands above y 9 the top two rise only 5
								// instead of 10.
								menuMoveInfos[0].deltaY = 5.0f;
								menuMoveInfos[1].deltaY = 5.0f;
							}
							
							yield return StartCoroutine(moveMenus(4));
						}
						else
						{
							//Just move weaponsmenu
							menuMoveInfos[0].menuInfo = createWeaponSelectMenu(fighterType);
							// Neither old nor new fighter has sale data, so the top menus stay and
							// only the weapons menu rises 15.
							menuMoveInfos[0].deltaY = 15.0f;
							menuMoveInfos[0].time = 0.5f;		
						
							yield return StartCoroutine(moveMenus(1));
						}
					}
				}				
				
				break;
			case MenuState.WEAPON_LOCKED:
				// From a locked weapon screen a different fighter clears both the weapons menu and
				// weaponLockedMenu; the same fighter leaves state unchanged.
				if(selectedFighter != fighterType)
				{
					selectedFighter = fighterType;
					if(fighterSellData.count > 0)
						{
						//Move weapon menu & locked menu
						menuMoveInfos[0].menuInfo = getWeaponSelectMenu();
						// Weapons menu drops 20 and the locked menu 10; both are destroyed only
						// after the slide.
						menuMoveInfos[0].deltaY = -20.0f;
						menuMoveInfos[0].time = 0.5f;					
					
						menuMoveInfos[1].menuInfo = weaponLockedMenu;
						menuMoveInfos[1].deltaY = -10.0f;
						menuMoveInfos[1].time = 0.5f;
						
						yield return StartCoroutine(moveMenus(2));
						
						cleanWeaponSelectMenus();
						weaponLockedMenu.destroy();
						weaponLockedMenu = null;
						
						//Just move weapons and upgrades menus
						menuMoveInfos[0].menuInfo = createWeaponSelectMenu(fighterType);
						menuMoveInfos[0].deltaY = 20.0f;
						menuMoveInfos[0].time = 0.5f;
						
						sellMenu = instantiate(sellMenuGO).GetComponent(typeof(SellMenu)) as SellMenu;
						sellMenu.init(this, fighterSellData);
						
						Vector3 sellMenuPosition = sellMenu.transform.position;
						sellMenuPosition.y = -25.0f;
						sellMenu.transform.position = sellMenuPosition;
						
						menuMoveInfos[1].menuInfo = sellMenu;
						menuMoveInfos[1].deltaY = 10.0f;
						menuMoveInfos[1].time = 0.5f;
						
						// Ends with the new weapons menu at +20 and a new sell menu at +10,
						// leaving the top two menus where they are.
						yield return StartCoroutine(moveMenus(2));
					}
					else
					{
						//Move fightermenu, upgrades & weaponsmenu + move weapon + lockmenu
						menuMoveInfos[0].menuInfo = this;
						// No sale data here, so the top two drop 5 along with the outgoing weapons
						// and locked menus, each dropping 20.
						menuMoveInfos[0].deltaY = -5.0f;
						menuMoveInfos[0].time = 0.5f;		
					
						menuMoveInfos[1].menuInfo = fightersMenu;
						menuMoveInfos[1].deltaY = -5.0f;
						menuMoveInfos[1].time = 0.5f;		
						
						menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[2].deltaY = -20.0f;
						menuMoveInfos[2].time = 0.5f;	
						
						menuMoveInfos[3].menuInfo = weaponLockedMenu;
						menuMoveInfos[3].deltaY = -20.0f;
						menuMoveInfos[3].time = 0.5f;					
					
						yield return StartCoroutine(moveMenus(4));
					
						cleanWeaponSelectMenus();
						weaponLockedMenu.destroy();
						weaponLockedMenu = null;
				
						menuMoveInfos[0].menuInfo = createWeaponSelectMenu(fighterType);
						menuMoveInfos[0].deltaY = 15.0f;
						menuMoveInfos[0].time = 0.5f;				

						// After the teardown the new weapons menu rises 15 on its own.
						yield return StartCoroutine(moveMenus(1));
					}
					
					state = MenuState.WEAPON_SELECT;
				}
				break;
		}
	}
	
	/// <summary>
	/// Index 0 steps back, 1 leaves the upgrade screen, 2 toggles help; any other index is ignored.
	/// </summary>
	public override void processInput(int index)
	{
		if(ignoreInput) return;
		
		switch(index)
		{
			case 0:
				// The coroutine is started and not awaited, so processInput returns at once.
				StartCoroutine(backAction());
				break;
			case 1:
				exitUpgrade();
				break;
			case 2:
				displayHelp(!helpDisplayed);
				break;
		}
	}
	
	public virtual void exitUpgrade()
	{
		if(helpDisplayed) displayHelp(false);
		// Help is closed first so it is not left showing when control passes to
		// controller.backFromUpgrade.
		controller.backFromUpgrade();
	}
	
	public override void backButtonAction()
	{
		// At the top level, back leaves the screen; deeper levels step back one level through
		// backAction.
		if(state == MenuState.FIGHTER_SELECT) exitUpgrade();
		else StartCoroutine(backAction());
	}
	
	/// <summary>
	/// Each handled state returns one level: WEAPON_SELECT goes to FIGHTER_SELECT, the locked and
	/// upgrade states go to WEAPON_SELECT; FIGHTER_SELECT has no case and does nothing here.
	/// </summary>
	public virtual IEnumerator backAction()
	{
		if(helpDisplayed) displayHelp(false);
		
		if(ignoreInput) yield break;
		
		FighterSellData fighterSellData = null;
		
		switch(state)
		{
			case MenuState.WEAPON_SELECT:
				// Mirrors the forward slide from fighter selection: -5, -5 and -15, or -10, -10
				// and -20 plus -10 for the sell menu when one is open.
				menuMoveInfos[0].menuInfo = this;
				menuMoveInfos[0].deltaY = -5.0f;
				menuMoveInfos[0].time = 0.5f;		
	
				menuMoveInfos[1].menuInfo = fightersMenu;
				menuMoveInfos[1].deltaY = -5.0f;
				menuMoveInfos[1].time = 0.5f;		
					
				// The cast yields null when the open menu is not a GeneralWeaponsMenu, so LEDs are
				// reset only on a weapons menu.
				GeneralWeaponsMenu gwm = getWeaponSelectMenu() as GeneralWeaponsMenu;
				if(gwm) gwm.ledsOn(0);	
					
				menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
				menuMoveInfos[2].deltaY = -15.0f;
				menuMoveInfos[2].time = 0.5f;	

				if(sellMenu == null) 
				{
					yield return StartCoroutine(moveMenus(3));
				}
				else
				{
					menuMoveInfos[0].deltaY = -10.0f;
					menuMoveInfos[1].deltaY = -10.0f;
					menuMoveInfos[2].deltaY = -20.0f;
				
					menuMoveInfos[3].menuInfo = sellMenu;
					menuMoveInfos[3].deltaY = -10.0f;
					menuMoveInfos[3].time = 0.5f;
				
					yield return StartCoroutine(moveMenus(4));
				
					// The sell menu is destroyed only after its slide completes, so it is still on
					// screen while it moves.
					sellMenu.destroy();
					sellMenu = null;
				}
				
				cleanWeaponSelectMenus();
				
				state = MenuState.FIGHTER_SELECT;
				// LED 0 on the fighters menu is set as the menu returns to fighter selection.
				fightersMenu.ledsOn(0);
				
				backButton.SetActive(false);
				break;
			case MenuState.WEAPON_LOCKED:
				// Sale data is rebuilt for the fighter currently selected, since the locked screen
				// replaced any sell menu.
				fighterSellData = createFighterSellData(selectedFighter);
				
				//Move weapon select & locked menus
				if(fighterSellData.count > 0)
				{
					// The locked menu drops 10 to make room, is destroyed, and a new sell menu
					// then rises 10 from -25 to -15 in a second slide.
					menuMoveInfos[0].menuInfo = weaponLockedMenu;
					menuMoveInfos[0].deltaY = -10.0f;
					menuMoveInfos[0].time = 0.5f;		
				 
					yield return StartCoroutine(moveMenus(1));
				
					weaponLockedMenu.destroy();
					weaponLockedMenu = null;
				
					sellMenu = instantiate(sellMenuGO).GetComponent(typeof(SellMenu)) as SellMenu;
					sellMenu.init(this, fighterSellData);
					
					Vector3 sellMenuPosition = sellMenu.transform.position;
					sellMenuPosition.y = -25.0f;
					sellMenu.transform.position = sellMenuPosition;
					
					menuMoveInfos[0].menuInfo = sellMenu;
					menuMoveInfos[0].deltaY = 10.0f;
					menuMoveInfos[0].time = 0.5f;
				
					yield return StartCoroutine(moveMenus(1));
				}
				else //Move fightermenu, upgrades & weaponsmenu + move weapon + lockmenu
				{
					// Without sale data the top three menus drop 5 and the locked menu 10 in one
					// slide, then the locked menu is destroyed.
					menuMoveInfos[0].menuInfo = this;
					menuMoveInfos[0].deltaY = -5.0f;
					menuMoveInfos[0].time = 0.5f;		
				
					menuMoveInfos[1].menuInfo = fightersMenu;
					menuMoveInfos[1].deltaY = -5.0f;
					menuMoveInfos[1].time = 0.5f;		
					
					(getWeaponSelectMenu() as GeneralWeaponsMenu).ledsOn(0);
				
					menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
					menuMoveInfos[2].deltaY = -5.0f;
					menuMoveInfos[2].time = 0.5f;	
				
					menuMoveInfos[3].menuInfo = weaponLockedMenu;
					menuMoveInfos[3].deltaY = -10.0f;
					menuMoveInfos[3].time = 0.5f;					
				
					yield return StartCoroutine(moveMenus(4));
				
					weaponLockedMenu.destroy();
					weaponLockedMenu = null;
				}
			
				state = MenuState.WEAPON_SELECT;
				
				break;
			case MenuState.WEAPON_UPGRADE:
				
				//Close upgrade menu
				//Move fightermenu, upgrades & weaponsmenu
				menuMoveInfos[0].menuInfo = warheadMenu;
				// The warhead, propellant and load booster menus drop 30 together and are
				// destroyed after the slide.
				menuMoveInfos[0].deltaY = -30.0f;
				menuMoveInfos[0].time = 0.5f;		
			
				menuMoveInfos[1].menuInfo = propellantMenu;
				menuMoveInfos[1].deltaY = -30.0f;
				menuMoveInfos[1].time = 0.5f;		
			
				menuMoveInfos[2].menuInfo = loadBoosterMenu;
				menuMoveInfos[2].deltaY = -30.0f;
				menuMoveInfos[2].time = 0.5f;							
			
				yield return StartCoroutine(moveMenus(3));
				
				warheadMenu.destroy();
				warheadMenu = null;
				
				propellantMenu.destroy();
				propellantMenu = null;
				
				loadBoosterMenu.destroy();
				loadBoosterMenu = null;
				
				// An existing sell menu is re-initialised with freshly built data for the selected
				// fighter before moving.
				if(sellMenu != null)
				{
					fighterSellData = createFighterSellData(selectedFighter);
					sellMenu.init(this, fighterSellData);
					
					menuMoveInfos[0].menuInfo = fightersMenu;
					// Fighters, weapons and sell menus drop 10, 20 and 30 respectively in one
					// slide.
					menuMoveInfos[0].deltaY = -10.0f;
					menuMoveInfos[0].time = 0.5f;		
					
					(getWeaponSelectMenu() as GeneralWeaponsMenu).ledsOn(0);

					menuMoveInfos[1].menuInfo = getWeaponSelectMenu();
					menuMoveInfos[1].deltaY = -20.0f;
					menuMoveInfos[1].time = 0.5f;	
					
					menuMoveInfos[2].menuInfo = sellMenu;
					menuMoveInfos[2].deltaY = -30.0f;
					menuMoveInfos[2].time = 0.5f;
					
					yield return StartCoroutine(moveMenus(3));
				}
				else
				{
					fighterSellData = createFighterSellData(selectedFighter);
					
					// No sell menu was kept; one is created for the fighter only if it has sale
					// data, parked at -25 and raised 10.
					if(fighterSellData.count > 0)
					{
						menuMoveInfos[0].menuInfo = fightersMenu;
						menuMoveInfos[0].deltaY = -10.0f;
						menuMoveInfos[0].time = 0.5f;		
					
						(getWeaponSelectMenu() as GeneralWeaponsMenu).ledsOn(0);
					
						menuMoveInfos[1].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[1].deltaY = -20.0f;
						menuMoveInfos[1].time = 0.5f;								
						
						sellMenu = instantiate(sellMenuGO).GetComponent(typeof(SellMenu)) as SellMenu;
						sellMenu.init(this, fighterSellData);
						
						Vector3 sellMenuPosition = sellMenu.transform.position;
						sellMenuPosition.y = -25.0f;
						sellMenu.transform.position = sellMenuPosition;
						
						menuMoveInfos[2].menuInfo = sellMenu;
						menuMoveInfos[2].deltaY = 10.0f;
						menuMoveInfos[2].time = 0.5f;
						
						yield return StartCoroutine(moveMenus(3));
					}
					else
					{
						//Do this because when sellmenu was open the fighters and upgrades menus were
						//positioned different
						menuMoveInfos[0].menuInfo = this;
						// With no sale data the offsets are -5, -15 and -25 to reach the layout
						// used without a sell menu.
						menuMoveInfos[0].deltaY = -5.0f;
						menuMoveInfos[0].time = 0.5f;		
					
						menuMoveInfos[1].menuInfo = fightersMenu;
						menuMoveInfos[1].deltaY = -15.0f;
						menuMoveInfos[1].time = 0.5f;		
						
						(getWeaponSelectMenu() as GeneralWeaponsMenu).ledsOn(0);
						
						menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[2].deltaY = -25.0f;
						menuMoveInfos[2].time = 0.5f;
						
						yield return StartCoroutine(moveMenus(3));
					}
				}
				
				//Set to WEAPON_SELECT state
				state = MenuState.WEAPON_SELECT;
				
				break;
			case MenuState.VITALS_UPGRADE:
				//Close upgrade menu
				//Move vitals menus
				menuMoveInfos[0].menuInfo = lifeMenu;
				menuMoveInfos[0].deltaY = -25.0f;
				menuMoveInfos[0].time = 0.5f;		
			
				menuMoveInfos[1].menuInfo = energyMenu;
				menuMoveInfos[1].deltaY = -25.0f;
				menuMoveInfos[1].time = 0.5f;		
				
				yield return StartCoroutine(moveMenus(2));
				
				lifeMenu.destroy();
				lifeMenu = null;
				
				energyMenu.destroy();
				energyMenu = null;
				
				if(sellMenu != null)
				{
					fighterSellData = createFighterSellData(selectedFighter);
					sellMenu.init(this, fighterSellData);
				
					//Move fightermenu, vitalsmenu & weaponsmenu
					
					menuMoveInfos[0].menuInfo = this;
					// Here this menu rises 5 while the fighters, weapons and sell menus drop 5, 15
					// and 25.
					menuMoveInfos[0].deltaY = 5.0f;
					menuMoveInfos[0].time = 0.5f;	
					
					menuMoveInfos[1].menuInfo = fightersMenu;
					menuMoveInfos[1].deltaY = -5.0f;
					menuMoveInfos[1].time = 0.5f;		
					
					(getWeaponSelectMenu() as GeneralWeaponsMenu).ledsOn(0);					
					
					menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
					menuMoveInfos[2].deltaY = -15.0f;
					menuMoveInfos[2].time = 0.5f;
					
					menuMoveInfos[3].menuInfo = sellMenu;
					menuMoveInfos[3].deltaY = -25.0f;
					menuMoveInfos[3].time = 0.5f;
					
					yield return StartCoroutine(moveMenus(4));
				}
				else
				{
					fighterSellData = createFighterSellData(selectedFighter);
					
					// Same layout as the kept-sell-menu case, except a new sell menu is created at
					// -25 and rises 10.
					if(fighterSellData.count > 0) 
					{
						//Move fightermenu, vitalsmenu & weaponsmenu
						
						menuMoveInfos[0].menuInfo = this;
						menuMoveInfos[0].deltaY = 5.0f;
						menuMoveInfos[0].time = 0.5f;	
						
						menuMoveInfos[1].menuInfo = fightersMenu;
						menuMoveInfos[1].deltaY = -5.0f;
						menuMoveInfos[1].time = 0.5f;		
						
						(getWeaponSelectMenu() as GeneralWeaponsMenu).ledsOn(0);					
						
						menuMoveInfos[2].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[2].deltaY = -15.0f;
						menuMoveInfos[2].time = 0.5f;
						
						sellMenu = instantiate(sellMenuGO).GetComponent(typeof(SellMenu)) as SellMenu;
						sellMenu.init(this, fighterSellData);
						
						Vector3 sellMenuPosition = sellMenu.transform.position;
						sellMenuPosition.y = -25.0f;
						sellMenu.transform.position = sellMenuPosition;
						
						menuMoveInfos[3].menuInfo = sellMenu;
						menuMoveInfos[3].deltaY = 10.0f;
						menuMoveInfos[3].time = 0.5f;
						
						yield return StartCoroutine(moveMenus(4));
					}
					else
					{
						//Move fightermenu & weaponsmenu
						
						menuMoveInfos[0].menuInfo = fightersMenu;
						// Without sale data only the fighters and weapons menus move, by -10 and
						// -20.
						menuMoveInfos[0].deltaY = -10.0f;
						menuMoveInfos[0].time = 0.5f;		
					
						(getWeaponSelectMenu() as GeneralWeaponsMenu).ledsOn(0);					
					
						menuMoveInfos[1].menuInfo = getWeaponSelectMenu();
						menuMoveInfos[1].deltaY = -20.0f;
						menuMoveInfos[1].time = 0.5f;
						
						yield return StartCoroutine(moveMenus(2));
					}
				}
				
				//Set to WEAPON_SELECT state
				state = MenuState.WEAPON_SELECT;
				break;
		}
	}
	
	public override void clean()
	{
		// Base cleanup runs first, then every child menu that exists is destroyed and its field
		// nulled, so this can run from any state.
		base.clean();
		
		profile = null;
			
		if(fightersMenu != null) 
		{ 
			fightersMenu.destroy(); 
			fightersMenu = null; 
		}
		
		if(weaponLockedMenu != null) 
		{ 
			weaponLockedMenu.destroy(); 
			weaponLockedMenu = null; 
		}
				
		if(sellMenu != null) 
		{ 
			sellMenu.destroy(); 
			sellMenu = null; 
		}
		
		// Covers the weapons and spacecraft locked menus, which are held in their own five fields.
		cleanWeaponSelectMenus();
		
		if(lifeMenu != null) 
		{ 
			lifeMenu.destroy(); 
			lifeMenu = null; 
		}
		
		if(energyMenu != null) 
		{ 
			energyMenu.destroy(); 
			energyMenu = null; 
		}
		
		if(warheadMenu != null) 
		{
			warheadMenu.destroy(); 
			warheadMenu = null; 
		}
		
		if(loadBoosterMenu != null) 
		{ 
			loadBoosterMenu.destroy(); 
			loadBoosterMenu = null; 
		}
		
		if(propellantMenu != null) 
		{ 
			propellantMenu.destroy(); 
			propellantMenu = null; 
		}
	}

	//--- Private methods ----------------------------------------------------
	
	private LevelMenuInfo getWeaponSelectMenu()
	{
		// Checks run in a fixed order and a later non-null field overrides an earlier one; with no
		// menu open the result is null. The navigation paths above clean up before creating the
		// next menu, so at most one is expected.
		LevelMenuInfo menu = null;
		
		if(spacecraftLockedMenu != null) menu = spacecraftLockedMenu;
		if(volWeaponsMenu != null) menu = volWeaponsMenu;
		if(avexWeaponsMenu != null) menu = avexWeaponsMenu;
		if(sikornWeaponsMenu != null) menu = sikornWeaponsMenu;
		if(destroyerWeaponsMenu != null) menu =  destroyerWeaponsMenu;
		
		return menu;
	}
	
	/// <summary>
	/// Picks the prefab for the fighter, or the spacecraft locked menu when the profile marks that
	/// fighter LOCKED, and lights the fighter's LED (1 for Vol105 through 4 for Destroyer401) on
	/// the fighters menu.
	/// </summary>
	private LevelMenuInfo createWeaponSelectMenu(FighterType fighterType)
	{
		LevelMenuInfo menu = null;
		
		switch(fighterType)
		{
			case FighterType.Vol105:
			
				// Vol105 has no locked check and always gets its weapons menu.
				volWeaponsMenu = instantiate(volWeaponsMenuGO).GetComponent(typeof(GeneralWeaponsMenu)) as GeneralWeaponsMenu;
				volWeaponsMenu.init(this);
				
				menu = volWeaponsMenu;
				
				fightersMenu.ledsOn(1);
				break;
			case FighterType.Avex241:
				if(profile.avexState == WeaponState.LOCKED)
				{
					//Open Spacecraft Locked menu
					spacecraftLockedMenu = instantiate(spacecraftLockedMenuGO).GetComponent(typeof(LockedMenu)) as LockedMenu;
					// The locked menu is given the unlock data for this fighter from
					// controller.gameData.
					spacecraftLockedMenu.init(this, controller.gameData.avexUpgradeData.fighterUnlock);
					
					menu = spacecraftLockedMenu;
				}
				else
				{
					avexWeaponsMenu = instantiate(avexWeaponsMenuGO).GetComponent(typeof(GeneralWeaponsMenu)) as GeneralWeaponsMenu;
					avexWeaponsMenu.init(this);
					
					menu = avexWeaponsMenu;
				}
				fightersMenu.ledsOn(2);
				break;
			case FighterType.Sikorn312: 
				if(profile.sikornState == WeaponState.LOCKED)
				{
					//Open Spacecraft Locked menu
					spacecraftLockedMenu = instantiate(spacecraftLockedMenuGO).GetComponent(typeof(LockedMenu)) as LockedMenu;
					spacecraftLockedMenu.init(this, controller.gameData.sikornUpgradeData.fighterUnlock);
					
					menu = spacecraftLockedMenu;
				}
				else
				{
					sikornWeaponsMenu = instantiate(sikornWeaponsMenuGO).GetComponent(typeof(GeneralWeaponsMenu)) as GeneralWeaponsMenu;
					sikornWeaponsMenu.init(this);
					
					menu = sikornWeaponsMenu;
				}
				fightersMenu.ledsOn(3);
				break;
			case FighterType.Destroyer401:
				if(profile.destroyerState == WeaponState.LOCKED)
				{
					//Open Spacecraft Locked menu
					spacecraftLockedMenu = instantiate(spacecraftLockedMenuGO).GetComponent(typeof(LockedMenu)) as LockedMenu;
					spacecraftLockedMenu.init(this, controller.gameData.destroyerUpgradeData.fighterUnlock);
					
					menu = spacecraftLockedMenu;
				}
				else
				{
					destroyerWeaponsMenu = instantiate(destroyerWeaponsMenuGO).GetComponent(typeof(GeneralWeaponsMenu)) as GeneralWeaponsMenu;
					destroyerWeaponsMenu.init(this);
					
					menu = destroyerWeaponsMenu;
				}
				fightersMenu.ledsOn(4);
				break;
		}
		
		// Every new menu is parked at y -25, below the visible stack, so callers' positive deltaY
		// values slide it in, for example +15 to y -10.
		Vector3 pos = menu.transform.position;
		pos.y = -25.0f;
		menu.transform.position = pos;
		
		return menu;
	}
	
	/// <summary>
	/// Destroys whichever of the five weapon or locked menus exist and nulls each field, so
	/// getWeaponSelectMenu returns null afterwards.
	/// </summary>
	private void cleanWeaponSelectMenus()
	{
		if(spacecraftLockedMenu != null) 
		{ 
			spacecraftLockedMenu.destroy(); 
			spacecraftLockedMenu = null; 
		}
		
		if(volWeaponsMenu != null) 
		{ 
			volWeaponsMenu.destroy(); 
			volWeaponsMenu = null; 		
		}
		
		if(avexWeaponsMenu != null) 
		{ 
			avexWeaponsMenu.destroy(); 
			avexWeaponsMenu = null; 
		}
		
		if(sikornWeaponsMenu != null) 
		{ 
			sikornWeaponsMenu.destroy(); 
			sikornWeaponsMenu = null;
		}
		
		if(destroyerWeaponsMenu != null) 
		{ 
			destroyerWeaponsMenu.destroy(); 
			destroyerWeaponsMenu = null; 
		}		
	}
	
	/// <summary>
	/// Starts every slide at once rather than one after another, so callers set all count entries
	/// before calling.
	/// </summary>
	private IEnumerator moveMenus(int count)
	{
		controller.playSwipeEffect();
		
		// Input stays blocked until every slide has had time to finish, which is what the
		// ignoreInput checks elsewhere rely on.
		ignoreInput = true;
		
		MenuMoveInfo menuMoveInfo = null;
		
		float maxTime = 0;
		
		for(int i=0; i<count; i++)
		{			
			menuMoveInfo = menuMoveInfos[i];
			menuMoveInfo.menuInfo.move(menuMoveInfo.deltaX, menuMoveInfo.deltaY, menuMoveInfo.time);
			// Each used entry's menu reference is cleared once its move starts, so callers must
			// set menuInfo again before the next call.
			menuMoveInfo.menuInfo = null;
			
			// The wait is the longest duration among the entries: with times of 0.5 for every
			// entry the coroutine waits 0.5 seconds.
			if(menuMoveInfo.time > maxTime) maxTime = menuMoveInfo.time;
		}
		
		// With every time at 0 there is no wait and input is released in the same frame.
		if(maxTime > 0) yield return new WaitForSeconds(maxTime);
		
		ignoreInput = false;
	}
}
