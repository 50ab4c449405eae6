/*
 * Builds the weapon upgrade screens for the selected fighter and one of its weapons. The single
 * method branches first on selectedFighter and then on the weapon. Each fighter branch reads its
 * own block of profile level fields and its own upgrade data set under controller.gameData. For
 * laser and heat seeker it first checks the profile's lock state; when that state is LOCKED it
 * creates a locked menu and stops. Every other matched case instantiates three upgrade menus from
 * prefab fields, stores them in fields shared across the partial class, initialises each with a
 * pair of tier values picked from the profile's current level, and returns true.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class TotalUpgradeMenu : LevelMenuInfo
{
	/// <summary>
	/// Returns true only after warheadMenu, propellantMenu and loadBoosterMenu have all been
	/// replaced with new instances for the given weapon. It returns false in two quite different
	/// situations. In the first, a laser or heat seeker is locked and weaponLockedMenu has just
	/// been created. In the second, the fighter or weapon matched no case and nothing was created
	/// at all. The bool alone does not tell these two apart.
	/// </summary>
	private bool initSelectedFighterWeaponMenus( ActiveWeapon weapon ) {
		// All four fighter cases share one shape: bullet, laser, heat seeker and special, each
		// producing the same three menus in the same order. Only the profile field prefix and the
		// gameData upgrade set change between cases. A change to tier selection or menu order in
		// one case therefore has to be copied into the other three, or the fighters will behave
		// differently.
		switch( selectedFighter )
		{
			// Vol105 reads only vol-prefixed profile fields and
			// controller.gameData.volUpgradeData. A field from another fighter's prefix placed
			// here would show that fighter's levels or tiers on this fighter's screen.
			case FighterType.Vol105:
				// Bullet has no lock check in this method, so its three menus are built whatever
				// lock state the profile holds.
				if (weapon == ActiveWeapon.BULLET)
				{
					// instantiate creates a fresh copy of the warhead prefab, and that copy's
					// UpgradeMenu component is stored in the shared field. A menu stored there by
					// an earlier call is only overwritten. Nothing in this method removes the
					// earlier instance, so repeated calls need the old menus torn down elsewhere.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					// The current damage level decides which two tier values go into the menu.
					// Only STANDARD, UPGRADE_1 and UPGRADE_2 lead to an init call. Any other level
					// leaves the newly created menu without init.
					var damageLevel = (profile.volBulletDamageLevel);
					// Each level test is an exact equality, so at most one of the three branches
					// runs, and their order does not change the result.
					if (damageLevel == WeaponLevel.STANDARD)
					{
						// Arguments to init are, in order: fighter, weapon, this owning menu, the
						// tier one step above the current level, the tier at the current level,
						// the upgrade type, and the current level. At STANDARD there is no tier
						// field for the current level. So bulletDamageUpgrade1 takes the fourth
						// slot and -1 fills the fifth.
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.bulletDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.volBulletDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						// Worked shift: going from STANDARD to UPGRADE_1 slides the pair one step.
						// The fourth slot becomes bulletDamageUpgrade2, and the fifth becomes
						// bulletDamageUpgrade1, which was the fourth value at STANDARD.
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.bulletDamageUpgrade2, controller.gameData.volUpgradeData.bulletDamageUpgrade1, UpgradeType.WARHEAD, profile.volBulletDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						// UPGRADE_2 is the top of this chain and no third tier field is read. So
						// -1 fills the fourth slot and bulletDamageUpgrade2 sits in the fifth. The
						// last argument re-reads profile.volBulletDamageLevel instead of using
						// damageLevel; both hold the same value here.
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.bulletDamageUpgrade2, UpgradeType.WARHEAD, profile.volBulletDamageLevel);
					}
					// The propellant menu is tied to UpgradeType.LOAD_TIME and to the load-time
					// level and tier fields. It uses the same one-step slide of the tier pair as
					// the warhead menu.
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					// Load-time level is read separately from damageLevel, so the three menus can
					// sit at different levels. For example, damage at UPGRADE_2 with load time
					// still at STANDARD gives the warhead menu (-1, bulletDamageUpgrade2) and the
					// propellant menu (bulletLoadTimeUpgrade1, -1).
					var loadTimeLevel = (profile.volBulletLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						// At STANDARD the propellant menu is offered bulletLoadTimeUpgrade1 and
						// has no current load-time tier, which is why -1 takes the fifth slot.
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.bulletLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.volBulletLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.bulletLoadTimeUpgrade2, controller.gameData.volUpgradeData.bulletLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.volBulletLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						// At the top load-time level the propellant menu gets -1 in the slot for
						// the next tier.
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.bulletLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.volBulletLoadTimeLevel);
					}
					// The load booster menu is paired with UpgradeType.COUNT and the count fields,
					// not with load time. The load-time fields belong to the propellant menu
					// above.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					// Count level is independent of the damage and load-time levels and selects
					// the count tier pair by the same three-way test.
					var countLevel = (profile.volBulletCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.bulletCountUpgrade1, -1, UpgradeType.COUNT, profile.volBulletCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.bulletCountUpgrade2, controller.gameData.volUpgradeData.bulletCountUpgrade1, UpgradeType.COUNT, profile.volBulletCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.bulletCountUpgrade2, UpgradeType.COUNT, profile.volBulletCountLevel);
					}
					// Reached only after all three menus exist, created in the order warhead,
					// propellant, load booster. A matched bullet branch never falls through to the
					// break below.
					return true;
				}
				else if (weapon == ActiveWeapon.LASER)
				{
					// The lock check runs before anything is instantiated. On a locked laser, the
					// three upgrade menu fields keep whatever they held before this call. Any
					// state other than LOCKED continues to the upgrade menus.
					if (profile.volLaserState == WeaponState.LOCKED)
					{
						// The locked menu comes from its own prefab field and is read as a
						// LockedMenu component, not an UpgradeMenu.
						weaponLockedMenu = (LockedMenu) instantiate(weaponLockedMenuGO).GetComponent(typeof(LockedMenu));
						// It receives this menu and the laser's unlock entry from volUpgradeData
						// instead of a tier pair.
						weaponLockedMenu.init(this, controller.gameData.volUpgradeData.laserUnlock);
						// False here means a locked menu was created. For a locked weapon, the
						// warhead, propellant and load booster menus are never built in this call.
						return false;
					}
					// From here the laser path mirrors the bullet path, but every level and tier
					// field is the laser variant of the vol fields.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.volLaserDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.laserDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.volLaserDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.laserDamageUpgrade2, controller.gameData.volUpgradeData.laserDamageUpgrade1, UpgradeType.WARHEAD, profile.volLaserDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						// Laser example: with volLaserDamageLevel at UPGRADE_2 the warhead menu
						// gets (-1, laserDamageUpgrade2). At STANDARD it would get
						// (laserDamageUpgrade1, -1).
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.laserDamageUpgrade2, UpgradeType.WARHEAD, profile.volLaserDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.volLaserLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.laserLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.volLaserLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.laserLoadTimeUpgrade2, controller.gameData.volUpgradeData.laserLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.volLaserLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.laserLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.volLaserLoadTimeLevel);
					}
					// Laser count tiers come from laserCountUpgrade1 and laserCountUpgrade2, with
					// the same -1 placement at the two ends of the chain.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.volLaserCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.laserCountUpgrade1, -1, UpgradeType.COUNT, profile.volLaserCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.laserCountUpgrade2, controller.gameData.volUpgradeData.laserCountUpgrade1, UpgradeType.COUNT, profile.volLaserCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.laserCountUpgrade2, UpgradeType.COUNT, profile.volLaserCountLevel);
					}
					// True here only for an unlocked laser, after all three menus are in place.
					return true;
				}
				else if (weapon == ActiveWeapon.HEAT_SEEKER)
				{
					// Heat seeker is the second weapon with a lock check. It reads
					// volHeatSeekerState and, when that is locked, passes the heatSeekerUnlock
					// entry to the locked menu.
					if (profile.volHeatSeekerState == WeaponState.LOCKED)
					{
						weaponLockedMenu = (LockedMenu) instantiate(weaponLockedMenuGO).GetComponent(typeof(LockedMenu));
						weaponLockedMenu.init(this, controller.gameData.volUpgradeData.heatSeekerUnlock);
						// Returning here skips all three upgrade menus, just as a locked laser
						// does.
						return false;
					}
					// Unlocked heat seeker: the same three menus, fed from heatSeeker level and
					// tier fields.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.volHeatSeekerDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.heatSeekerDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.volHeatSeekerDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.heatSeekerDamageUpgrade2, controller.gameData.volUpgradeData.heatSeekerDamageUpgrade1, UpgradeType.WARHEAD, profile.volHeatSeekerDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.heatSeekerDamageUpgrade2, UpgradeType.WARHEAD, profile.volHeatSeekerDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.volHeatSeekerLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.heatSeekerLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.volHeatSeekerLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.heatSeekerLoadTimeUpgrade2, controller.gameData.volUpgradeData.heatSeekerLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.volHeatSeekerLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.heatSeekerLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.volHeatSeekerLoadTimeLevel);
					}
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					// As for the other weapons, the count level picks heatSeekerCountUpgrade1 or
					// heatSeekerCountUpgrade2 for the fourth and fifth slots.
					var countLevel = (profile.volHeatSeekerCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.heatSeekerCountUpgrade1, -1, UpgradeType.COUNT, profile.volHeatSeekerCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.heatSeekerCountUpgrade2, controller.gameData.volUpgradeData.heatSeekerCountUpgrade1, UpgradeType.COUNT, profile.volHeatSeekerCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.heatSeekerCountUpgrade2, UpgradeType.COUNT, profile.volHeatSeekerCountLevel);
					}
					return true;
				}
				else if (weapon == ActiveWeapon.SPECIAL)
				{
					// Special, like bullet, is built without any lock check in this method.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.volSpecialDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.specialDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.volSpecialDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.specialDamageUpgrade2, controller.gameData.volUpgradeData.specialDamageUpgrade1, UpgradeType.WARHEAD, profile.volSpecialDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.specialDamageUpgrade2, UpgradeType.WARHEAD, profile.volSpecialDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.volSpecialLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.specialLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.volSpecialLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.specialLoadTimeUpgrade2, controller.gameData.volUpgradeData.specialLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.volSpecialLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.specialLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.volSpecialLoadTimeLevel);
					}
					// The special weapon's count tiers come from specialCountUpgrade1 and
					// specialCountUpgrade2.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.volSpecialCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.specialCountUpgrade1, -1, UpgradeType.COUNT, profile.volSpecialCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.volUpgradeData.specialCountUpgrade2, controller.gameData.volUpgradeData.specialCountUpgrade1, UpgradeType.COUNT, profile.volSpecialCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.volUpgradeData.specialCountUpgrade2, UpgradeType.COUNT, profile.volSpecialCountLevel);
					}
					// Last success return in the Vol105 case.
					return true;
				}
				// Reached only when weapon matched none of bullet, laser, heat seeker or special.
				// Control then leaves the switch and reaches the final return false without
				// creating any menu.
				break;
			
			// Avex241 has the same structure as Vol105. Every level is read from avex-prefixed
			// profile fields, and every tier or unlock value comes from avexUpgradeData.
			case FighterType.Avex241:
				// Avex241 bullet is unconditional too; in this case only laser and heat seeker
				// look at an avex state field.
				if (weapon == ActiveWeapon.BULLET)
				{
					// A new warhead instance replaces the field's previous reference, whichever
					// fighter that reference was built for.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.avexBulletDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						// Worked example: a fresh avex bullet at STANDARD gives the warhead menu
						// (avexUpgradeData.bulletDamageUpgrade1, -1) with UpgradeType.WARHEAD and
						// the STANDARD level as the last argument.
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.bulletDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.avexBulletDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.bulletDamageUpgrade2, controller.gameData.avexUpgradeData.bulletDamageUpgrade1, UpgradeType.WARHEAD, profile.avexBulletDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						// At UPGRADE_2 the Avex241 bullet warhead menu has -1 as its next tier and
						// bulletDamageUpgrade2 as its current tier.
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.bulletDamageUpgrade2, UpgradeType.WARHEAD, profile.avexBulletDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					// The propellant level is avexBulletLoadTimeLevel, independent of the damage
					// level just used.
					var loadTimeLevel = (profile.avexBulletLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.bulletLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.avexBulletLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.bulletLoadTimeUpgrade2, controller.gameData.avexUpgradeData.bulletLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.avexBulletLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.bulletLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.avexBulletLoadTimeLevel);
					}
					// The load booster is again driven by the count level and UpgradeType.COUNT.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.avexBulletCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.bulletCountUpgrade1, -1, UpgradeType.COUNT, profile.avexBulletCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.bulletCountUpgrade2, controller.gameData.avexUpgradeData.bulletCountUpgrade1, UpgradeType.COUNT, profile.avexBulletCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.bulletCountUpgrade2, UpgradeType.COUNT, profile.avexBulletCountLevel);
					}
					// Bullet success for Avex241; the three fields now hold avex menus.
					return true;
				}
				else if (weapon == ActiveWeapon.LASER)
				{
					// The Avex241 laser is gated on avexLaserState; only the exact LOCKED value
					// diverts to the locked menu.
					if (profile.avexLaserState == WeaponState.LOCKED)
					{
						weaponLockedMenu = (LockedMenu) instantiate(weaponLockedMenuGO).GetComponent(typeof(LockedMenu));
						// The unlock entry comes from avexUpgradeData, so each fighter can have
						// its own unlock values.
						weaponLockedMenu.init(this, controller.gameData.avexUpgradeData.laserUnlock);
						return false;
					}
					// Unlocked Avex241 laser: warhead, propellant and load booster in the usual
					// order.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.avexLaserDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.laserDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.avexLaserDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.laserDamageUpgrade2, controller.gameData.avexUpgradeData.laserDamageUpgrade1, UpgradeType.WARHEAD, profile.avexLaserDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.laserDamageUpgrade2, UpgradeType.WARHEAD, profile.avexLaserDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.avexLaserLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.laserLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.avexLaserLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.laserLoadTimeUpgrade2, controller.gameData.avexUpgradeData.laserLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.avexLaserLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						// Top load-time level for the Avex241 laser leaves the next-tier slot at
						// -1.
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.laserLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.avexLaserLoadTimeLevel);
					}
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.avexLaserCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.laserCountUpgrade1, -1, UpgradeType.COUNT, profile.avexLaserCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.laserCountUpgrade2, controller.gameData.avexUpgradeData.laserCountUpgrade1, UpgradeType.COUNT, profile.avexLaserCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.laserCountUpgrade2, UpgradeType.COUNT, profile.avexLaserCountLevel);
					}
					// True for an unlocked Avex241 laser once all three menus are initialised.
					return true;
				}
				else if (weapon == ActiveWeapon.HEAT_SEEKER)
				{
					// The heat seeker lock state for Avex241 is read from avexHeatSeekerState,
					// separate from the laser's state, so one can be locked while the other is
					// not.
					if (profile.avexHeatSeekerState == WeaponState.LOCKED)
					{
						weaponLockedMenu = (LockedMenu) instantiate(weaponLockedMenuGO).GetComponent(typeof(LockedMenu));
						// The locked menu gets the avex heat seeker unlock entry.
						weaponLockedMenu.init(this, controller.gameData.avexUpgradeData.heatSeekerUnlock);
						return false;
					}
					// Unlocked Avex241 heat seeker: the three menus use the heatSeeker damage,
					// load-time and count fields.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.avexHeatSeekerDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.heatSeekerDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.avexHeatSeekerDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.heatSeekerDamageUpgrade2, controller.gameData.avexUpgradeData.heatSeekerDamageUpgrade1, UpgradeType.WARHEAD, profile.avexHeatSeekerDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.heatSeekerDamageUpgrade2, UpgradeType.WARHEAD, profile.avexHeatSeekerDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.avexHeatSeekerLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.avexHeatSeekerLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade2, controller.gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.avexHeatSeekerLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.avexHeatSeekerLoadTimeLevel);
					}
					// The load booster for the Avex241 heat seeker reads avexHeatSeekerCountLevel.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.avexHeatSeekerCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.heatSeekerCountUpgrade1, -1, UpgradeType.COUNT, profile.avexHeatSeekerCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.heatSeekerCountUpgrade2, controller.gameData.avexUpgradeData.heatSeekerCountUpgrade1, UpgradeType.COUNT, profile.avexHeatSeekerCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.heatSeekerCountUpgrade2, UpgradeType.COUNT, profile.avexHeatSeekerCountLevel);
					}
					return true;
				}
				else if (weapon == ActiveWeapon.SPECIAL)
				{
					// Avex241 special: no lock check, so the three menus are always built here.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.avexSpecialDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.specialDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.avexSpecialDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.specialDamageUpgrade2, controller.gameData.avexUpgradeData.specialDamageUpgrade1, UpgradeType.WARHEAD, profile.avexSpecialDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.specialDamageUpgrade2, UpgradeType.WARHEAD, profile.avexSpecialDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.avexSpecialLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.specialLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.avexSpecialLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.specialLoadTimeUpgrade2, controller.gameData.avexUpgradeData.specialLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.avexSpecialLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.specialLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.avexSpecialLoadTimeLevel);
					}
					// Special count tiers for Avex241 come from
					// avexUpgradeData.specialCountUpgrade1 and specialCountUpgrade2.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.avexSpecialCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.specialCountUpgrade1, -1, UpgradeType.COUNT, profile.avexSpecialCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.avexUpgradeData.specialCountUpgrade2, controller.gameData.avexUpgradeData.specialCountUpgrade1, UpgradeType.COUNT, profile.avexSpecialCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.avexUpgradeData.specialCountUpgrade2, UpgradeType.COUNT, profile.avexSpecialCountLevel);
					}
					// Last success return in the Avex241 case.
					return true;
				}
				// Only an unmatched weapon reaches this break; it leads to return false with no
				// menu created.
				break;
			
			// Sikorn312 repeats the same pattern. Levels come from sikorn-prefixed profile fields,
			// and tiers and unlocks come from sikornUpgradeData.
			case FighterType.Sikorn312:
				// Sikorn312 bullet skips any lock test.
				if (weapon == ActiveWeapon.BULLET)
				{
					// The Sikorn312 warhead menu is created before its level is known, so it
					// exists even if no level branch matches.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.sikornBulletDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.bulletDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.sikornBulletDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						// Example at UPGRADE_1: the Sikorn312 bullet warhead menu gets
						// (bulletDamageUpgrade2, bulletDamageUpgrade1), one step above the
						// STANDARD pair (bulletDamageUpgrade1, -1).
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.bulletDamageUpgrade2, controller.gameData.sikornUpgradeData.bulletDamageUpgrade1, UpgradeType.WARHEAD, profile.sikornBulletDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.bulletDamageUpgrade2, UpgradeType.WARHEAD, profile.sikornBulletDamageLevel);
					}
					// The propellant menu for Sikorn312 bullet reads sikornBulletLoadTimeLevel.
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.sikornBulletLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.bulletLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.sikornBulletLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.bulletLoadTimeUpgrade2, controller.gameData.sikornUpgradeData.bulletLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.sikornBulletLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.bulletLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.sikornBulletLoadTimeLevel);
					}
					// The load booster for Sikorn312 bullet reads sikornBulletCountLevel.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.sikornBulletCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.bulletCountUpgrade1, -1, UpgradeType.COUNT, profile.sikornBulletCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.bulletCountUpgrade2, controller.gameData.sikornUpgradeData.bulletCountUpgrade1, UpgradeType.COUNT, profile.sikornBulletCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.bulletCountUpgrade2, UpgradeType.COUNT, profile.sikornBulletCountLevel);
					}
					// Bullet success for Sikorn312.
					return true;
				}
				else if (weapon == ActiveWeapon.LASER)
				{
					// The Sikorn312 laser gate reads sikornLaserState before any upgrade menu is
					// created.
					if (profile.sikornLaserState == WeaponState.LOCKED)
					{
						weaponLockedMenu = (LockedMenu) instantiate(weaponLockedMenuGO).GetComponent(typeof(LockedMenu));
						// The locked menu gets sikornUpgradeData.laserUnlock.
						weaponLockedMenu.init(this, controller.gameData.sikornUpgradeData.laserUnlock);
						return false;
					}
					// Unlocked Sikorn312 laser: the usual three menus from laser fields.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.sikornLaserDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.laserDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.sikornLaserDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.laserDamageUpgrade2, controller.gameData.sikornUpgradeData.laserDamageUpgrade1, UpgradeType.WARHEAD, profile.sikornLaserDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						// At the top damage level the Sikorn312 laser gets (-1,
						// laserDamageUpgrade2).
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.laserDamageUpgrade2, UpgradeType.WARHEAD, profile.sikornLaserDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.sikornLaserLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.laserLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.sikornLaserLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.laserLoadTimeUpgrade2, controller.gameData.sikornUpgradeData.laserLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.sikornLaserLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.laserLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.sikornLaserLoadTimeLevel);
					}
					// Count level picks the Sikorn312 laser's count tier pair.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.sikornLaserCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.laserCountUpgrade1, -1, UpgradeType.COUNT, profile.sikornLaserCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.laserCountUpgrade2, controller.gameData.sikornUpgradeData.laserCountUpgrade1, UpgradeType.COUNT, profile.sikornLaserCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.laserCountUpgrade2, UpgradeType.COUNT, profile.sikornLaserCountLevel);
					}
					// True for an unlocked Sikorn312 laser.
					return true;
				}
				else if (weapon == ActiveWeapon.HEAT_SEEKER)
				{
					// The Sikorn312 heat seeker gate reads sikornHeatSeekerState, independent of
					// the laser state.
					if (profile.sikornHeatSeekerState == WeaponState.LOCKED)
					{
						weaponLockedMenu = (LockedMenu) instantiate(weaponLockedMenuGO).GetComponent(typeof(LockedMenu));
						// The locked menu gets sikornUpgradeData.heatSeekerUnlock.
						weaponLockedMenu.init(this, controller.gameData.sikornUpgradeData.heatSeekerUnlock);
						return false;
					}
					// Unlocked Sikorn312 heat seeker: three menus from heatSeeker fields.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.sikornHeatSeekerDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.heatSeekerDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.sikornHeatSeekerDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.heatSeekerDamageUpgrade2, controller.gameData.sikornUpgradeData.heatSeekerDamageUpgrade1, UpgradeType.WARHEAD, profile.sikornHeatSeekerDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.heatSeekerDamageUpgrade2, UpgradeType.WARHEAD, profile.sikornHeatSeekerDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.sikornHeatSeekerLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.sikornHeatSeekerLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade2, controller.gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.sikornHeatSeekerLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.sikornHeatSeekerLoadTimeLevel);
					}
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.sikornHeatSeekerCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.heatSeekerCountUpgrade1, -1, UpgradeType.COUNT, profile.sikornHeatSeekerCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.heatSeekerCountUpgrade2, controller.gameData.sikornUpgradeData.heatSeekerCountUpgrade1, UpgradeType.COUNT, profile.sikornHeatSeekerCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.heatSeekerCountUpgrade2, UpgradeType.COUNT, profile.sikornHeatSeekerCountLevel);
					}
					// True for an unlocked Sikorn312 heat seeker.
					return true;
				}
				else if (weapon == ActiveWeapon.SPECIAL)
				{
					// Sikorn312 special: built without a lock check.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.sikornSpecialDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.specialDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.sikornSpecialDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.specialDamageUpgrade2, controller.gameData.sikornUpgradeData.specialDamageUpgrade1, UpgradeType.WARHEAD, profile.sikornSpecialDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.specialDamageUpgrade2, UpgradeType.WARHEAD, profile.sikornSpecialDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.sikornSpecialLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.specialLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.sikornSpecialLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.specialLoadTimeUpgrade2, controller.gameData.sikornUpgradeData.specialLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.sikornSpecialLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.specialLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.sikornSpecialLoadTimeLevel);
					}
					// Special count tiers for Sikorn312 come from sikornUpgradeData.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.sikornSpecialCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.specialCountUpgrade1, -1, UpgradeType.COUNT, profile.sikornSpecialCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.sikornUpgradeData.specialCountUpgrade2, controller.gameData.sikornUpgradeData.specialCountUpgrade1, UpgradeType.COUNT, profile.sikornSpecialCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.sikornUpgradeData.specialCountUpgrade2, UpgradeType.COUNT, profile.sikornSpecialCountLevel);
					}
					// Last success return in the Sikorn312 case.
					return true;
				}
				// An unmatched weapon for Sikorn312 ends at the final return false.
				break;
			
			// Destroyer401 repeats the pattern once more with destroyer-prefixed profile fields
			// and destroyerUpgradeData.
			case FighterType.Destroyer401:
				// Destroyer401 bullet has no lock test.
				if (weapon == ActiveWeapon.BULLET)
				{
					// The previous warhead reference is overwritten, as in every other branch.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.destroyerBulletDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.bulletDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.destroyerBulletDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.bulletDamageUpgrade2, controller.gameData.destroyerUpgradeData.bulletDamageUpgrade1, UpgradeType.WARHEAD, profile.destroyerBulletDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						// At UPGRADE_2 the Destroyer401 bullet warhead menu gets -1 for the next
						// tier and bulletDamageUpgrade2 for the current one.
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.bulletDamageUpgrade2, UpgradeType.WARHEAD, profile.destroyerBulletDamageLevel);
					}
					// Propellant for Destroyer401 bullet reads destroyerBulletLoadTimeLevel.
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.destroyerBulletLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.bulletLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.destroyerBulletLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.bulletLoadTimeUpgrade2, controller.gameData.destroyerUpgradeData.bulletLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.destroyerBulletLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.bulletLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.destroyerBulletLoadTimeLevel);
					}
					// The load booster for Destroyer401 bullet reads destroyerBulletCountLevel.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.destroyerBulletCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.bulletCountUpgrade1, -1, UpgradeType.COUNT, profile.destroyerBulletCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.bulletCountUpgrade2, controller.gameData.destroyerUpgradeData.bulletCountUpgrade1, UpgradeType.COUNT, profile.destroyerBulletCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.bulletCountUpgrade2, UpgradeType.COUNT, profile.destroyerBulletCountLevel);
					}
					// Bullet success for Destroyer401.
					return true;
				}
				else if (weapon == ActiveWeapon.LASER)
				{
					// The Destroyer401 laser gate reads destroyerLaserState.
					if (profile.destroyerLaserState == WeaponState.LOCKED)
					{
						weaponLockedMenu = (LockedMenu) instantiate(weaponLockedMenuGO).GetComponent(typeof(LockedMenu));
						// The locked menu gets destroyerUpgradeData.laserUnlock.
						weaponLockedMenu.init(this, controller.gameData.destroyerUpgradeData.laserUnlock);
						return false;
					}
					// Unlocked Destroyer401 laser: the three menus use laser fields.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.destroyerLaserDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.laserDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.destroyerLaserDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.laserDamageUpgrade2, controller.gameData.destroyerUpgradeData.laserDamageUpgrade1, UpgradeType.WARHEAD, profile.destroyerLaserDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.laserDamageUpgrade2, UpgradeType.WARHEAD, profile.destroyerLaserDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.destroyerLaserLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.laserLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.destroyerLaserLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.laserLoadTimeUpgrade2, controller.gameData.destroyerUpgradeData.laserLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.destroyerLaserLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.laserLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.destroyerLaserLoadTimeLevel);
					}
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.destroyerLaserCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.laserCountUpgrade1, -1, UpgradeType.COUNT, profile.destroyerLaserCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.laserCountUpgrade2, controller.gameData.destroyerUpgradeData.laserCountUpgrade1, UpgradeType.COUNT, profile.destroyerLaserCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.laserCountUpgrade2, UpgradeType.COUNT, profile.destroyerLaserCountLevel);
					}
					// True for an unlocked Destroyer401 laser.
					return true;
				}
				else if (weapon == ActiveWeapon.HEAT_SEEKER)
				{
					// The Destroyer401 heat seeker gate reads destroyerHeatSeekerState.
					if (profile.destroyerHeatSeekerState == WeaponState.LOCKED)
					{
						weaponLockedMenu = (LockedMenu) instantiate(weaponLockedMenuGO).GetComponent(typeof(LockedMenu));
						// The locked menu gets destroyerUpgradeData.heatSeekerUnlock.
						weaponLockedMenu.init(this, controller.gameData.destroyerUpgradeData.heatSeekerUnlock);
						return false;
					}
					// Unlocked Destroyer401 heat seeker: the three menus use heatSeeker fields.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.destroyerHeatSeekerDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.heatSeekerDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.destroyerHeatSeekerDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.heatSeekerDamageUpgrade2, controller.gameData.destroyerUpgradeData.heatSeekerDamageUpgrade1, UpgradeType.WARHEAD, profile.destroyerHeatSeekerDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.heatSeekerDamageUpgrade2, UpgradeType.WARHEAD, profile.destroyerHeatSeekerDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.destroyerHeatSeekerLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.destroyerHeatSeekerLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade2, controller.gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.destroyerHeatSeekerLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.destroyerHeatSeekerLoadTimeLevel);
					}
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.destroyerHeatSeekerCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.heatSeekerCountUpgrade1, -1, UpgradeType.COUNT, profile.destroyerHeatSeekerCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.heatSeekerCountUpgrade2, controller.gameData.destroyerUpgradeData.heatSeekerCountUpgrade1, UpgradeType.COUNT, profile.destroyerHeatSeekerCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.heatSeekerCountUpgrade2, UpgradeType.COUNT, profile.destroyerHeatSeekerCountLevel);
					}
					// True for an unlocked Destroyer401 heat seeker.
					return true;
				}
				else if (weapon == ActiveWeapon.SPECIAL)
				{
					// Destroyer401 special: no lock check.
					warheadMenu = (UpgradeMenu) instantiate(warheadMenuGO).GetComponent(typeof(UpgradeMenu));
					var damageLevel = (profile.destroyerSpecialDamageLevel);
					if (damageLevel == WeaponLevel.STANDARD)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.specialDamageUpgrade1, -1, UpgradeType.WARHEAD, profile.destroyerSpecialDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_1)
					{
						warheadMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.specialDamageUpgrade2, controller.gameData.destroyerUpgradeData.specialDamageUpgrade1, UpgradeType.WARHEAD, profile.destroyerSpecialDamageLevel);
					}
					else if (damageLevel == WeaponLevel.UPGRADE_2)
					{
						warheadMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.specialDamageUpgrade2, UpgradeType.WARHEAD, profile.destroyerSpecialDamageLevel);
					}
					propellantMenu = (UpgradeMenu) instantiate(propellantMenuGO).GetComponent(typeof(UpgradeMenu));
					var loadTimeLevel = (profile.destroyerSpecialLoadTimeLevel);
					if (loadTimeLevel == WeaponLevel.STANDARD)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.specialLoadTimeUpgrade1, -1, UpgradeType.LOAD_TIME, profile.destroyerSpecialLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_1)
					{
						propellantMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.specialLoadTimeUpgrade2, controller.gameData.destroyerUpgradeData.specialLoadTimeUpgrade1, UpgradeType.LOAD_TIME, profile.destroyerSpecialLoadTimeLevel);
					}
					else if (loadTimeLevel == WeaponLevel.UPGRADE_2)
					{
						propellantMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.specialLoadTimeUpgrade2, UpgradeType.LOAD_TIME, profile.destroyerSpecialLoadTimeLevel);
					}
					// Special count tiers for Destroyer401 come from destroyerUpgradeData.
					loadBoosterMenu = (UpgradeMenu) instantiate(loadBoosterMenuGO).GetComponent(typeof(UpgradeMenu));
					var countLevel = (profile.destroyerSpecialCountLevel);
					if (countLevel == WeaponLevel.STANDARD)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.specialCountUpgrade1, -1, UpgradeType.COUNT, profile.destroyerSpecialCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_1)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, controller.gameData.destroyerUpgradeData.specialCountUpgrade2, controller.gameData.destroyerUpgradeData.specialCountUpgrade1, UpgradeType.COUNT, profile.destroyerSpecialCountLevel);
					}
					else if (countLevel == WeaponLevel.UPGRADE_2)
					{
						loadBoosterMenu.init(selectedFighter, weapon, this, -1, controller.gameData.destroyerUpgradeData.specialCountUpgrade2, UpgradeType.COUNT, profile.destroyerSpecialCountLevel);
					}
					// Last success return of the whole method.
					return true;
				}
				// An unmatched weapon for Destroyer401 leaves the switch here.
				break;
		}
		// Reached when selectedFighter is none of the four handled fighter types, or when a
		// matched fighter got an unhandled weapon. No menu is instantiated on this path, so every
		// menu field keeps its earlier reference.
		return false;
	}

}
