/*
 * Reports whether the currently selected fighter's weapon is locked, by reading that fighter's
 * per-weapon state from the profile. Each fighter type has its own pair of laser and heat-seeker
 * state fields. Any case not matched below falls through to an unlocked answer.
 */
using UnityScript.Lang;
using UnityEngine;

public partial class TotalUpgradeMenu : LevelMenuInfo
{
	private bool isSelectedFighterWeaponLocked(ActiveWeapon weapon)
	{
		switch (selectedFighter)
		{
			case FighterType.Vol105:
			{
				// Only LASER and HEAT_SEEKER consult the profile; BULLET and SPECIAL are never
				// reported locked for any fighter.
				switch (weapon)
				{
					case ActiveWeapon.BULLET:
					{
						return false;
					}
					case ActiveWeapon.LASER:
					{
						// Only the exact LOCKED state counts; every other WeaponState value reads
						// as unlocked.
						return profile.volLaserState == WeaponState.LOCKED;
					}
					case ActiveWeapon.HEAT_SEEKER:
					{
						return profile.volHeatSeekerState == WeaponState.LOCKED;
					}
					case ActiveWeapon.SPECIAL:
					{
						return false;
					}
				}
				// A weapon value outside these four cases breaks out here and ends at the final
				// return false.
				break;
			}
			case FighterType.Avex241:
			{
				switch (weapon)
				{
					case ActiveWeapon.BULLET:
					{
						return false;
					}
					case ActiveWeapon.LASER:
					{
						return profile.avexLaserState == WeaponState.LOCKED;
					}
					case ActiveWeapon.HEAT_SEEKER:
					{
						return profile.avexHeatSeekerState == WeaponState.LOCKED;
					}
					case ActiveWeapon.SPECIAL:
					{
						return false;
					}
				}
				break;
			}
			case FighterType.Sikorn312:
			{
				switch (weapon)
				{
					case ActiveWeapon.BULLET:
					{
						return false;
					}
					case ActiveWeapon.LASER:
					{
						return profile.sikornLaserState == WeaponState.LOCKED;
					}
					case ActiveWeapon.HEAT_SEEKER:
					{
						return profile.sikornHeatSeekerState == WeaponState.LOCKED;
					}
					case ActiveWeapon.SPECIAL:
					{
						return false;
					}
				}
				break;
			}
			case FighterType.Destroyer401:
			{
				switch (weapon)
				{
					case ActiveWeapon.BULLET:
					{
						return false;
					}
					case ActiveWeapon.LASER:
					{
						return profile.destroyerLaserState == WeaponState.LOCKED;
					}
					case ActiveWeapon.HEAT_SEEKER:
					{
						return profile.destroyerHeatSeekerState == WeaponState.LOCKED;
					}
					case ActiveWeapon.SPECIAL:
					{
						return false;
					}
				}
				break;
			}
		}
		// Fighter types not handled above also reach this line, so unrecognised fighter and weapon
		// pairs count as unlocked.
		return false;
	}
}
