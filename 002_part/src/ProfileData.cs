/*
 * Holds one player profile for a game with four fighters and keeps it in Unity PlayerPrefs:
 * spendable upgrade points, campaign progress as a world and a wave, per-level best upgrade points
 * for four worlds, fighter lock states, and life, energy and weapon tiers for each fighter. The
 * upgrade, sell, lock and unlock methods move points and change one group of fields, and update
 * folds a finished level's result into the points, the bests and the progress; each of these ends
 * by calling save, which writes every persisted field under keys built from a fixed prefix, "_"
 * and the profile index. load reads the same keys back, so index has to be set before either call,
 * and the key expressions in save and load must stay identical. upgradeAvailable compares the
 * current tiers with cost tables in GameData to say whether any purchase is affordable, and clone
 * makes a copy with its own arrays.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable lets serializers that honor the attribute, such as Unity's, handle the instance
/// fields; the const members are compile-time constants and are never part of any instance's data.
/// </summary>
[Serializable]
public class ProfileData{
	/// <summary>
	/// Level counts per world. They size the four best-points arrays in the constructor and bound
	/// the loops in resetFields, save, load and clone, so changing one changes how many per-level
	/// keys are written and read.
	/// </summary>
	[NonSerialized]
	public const int W0_NUMBER_OF_LEVELS = 20;
	[NonSerialized]
	public const int W1_NUMBER_OF_LEVELS = 20;
	[NonSerialized]
	public const int W2_NUMBER_OF_LEVELS = 20;
	/// <summary>
	/// The fourth world has 10 levels rather than 20, so world3UpgradePoints has ten slots,
	/// getNumberOfLevels(4) returns 10, and in a non-lite run update holds the wave at 10 once the
	/// last world is finished.
	/// </summary>
	[NonSerialized]
	public const int W3_NUMBER_OF_LEVELS = 10;
	/// <summary>
	/// These world strings are the array suffixes "0" to "3" that save and load put in the level
	/// keys.
	/// </summary>
	[NonSerialized]
	public const string WORLD_0 = "0";
	[NonSerialized]
	public const string WORLD_1 = "1";
	[NonSerialized]
	public const string WORLD_2 = "2";
	[NonSerialized]
	public const string WORLD_3 = "3";

	/// <summary>
	/// Profile slot number. Two instances with the same index read and write the same stored
	/// profile. Nothing in this class assigns it except clone, which copies it, so it must be set
	/// before load or save.
	/// </summary>
	public int index;
	/// <summary>
	/// Spendable currency. upgradeWeapon, unlockFighter and unlockWeapon lower it. sellWeapon,
	/// lockFighter, lockWeapon and level improvements in update raise it. It starts at 100 after
	/// resetFields and also when load finds no stored value.
	/// </summary>
	public int upgradePoints;
	/// <summary>
	/// Furthest reachable world, numbered 1 to 4; resetFields and load default it to 1, and update
	/// moves it on only when the frontier level is finished.
	/// </summary>
	public int world;
	/// <summary>
	/// Next level to play within world, 1-based; update compares it with the finished level's
	/// number to decide whether progress advances.
	/// </summary>
	public int wave;
	/// <summary>
	/// The methods here only reset it to 0, save, load and copy it.
	/// </summary>
	public int score;
	public int finished;
	/// <summary>
	/// Particle flag kept as an int, 0 or 1 once switched through switchShowParticles. resetFields
	/// leaves it alone, so it survives a profile reset, and load defaults it to 0.
	/// </summary>
	public int hideParticles;
	/// <summary>
	/// Lock states of three of the fighters. Vol105 has no state field, and upgradeAvailable checks
	/// its upgrades without any unlock gate. resetFields locks all three, and lockFighter both
	/// locks one and wipes its upgrades.
	/// </summary>
	public WeaponState avexState;
	public WeaponState sikornState;
	public WeaponState destroyerState;
	
	/// <summary>
	/// Best upgrade points per level, one array per world, indexed by level number minus one.
	/// world0UpgradePoints belongs to world number 1 in update, getNumberOfLevels and
	/// getLevelBestUpgradePoints, but to world 0 in getWorldUpgradePoints.
	/// </summary>
	public int[] world0UpgradePoints;
	public int[] world1UpgradePoints;
	public int[] world2UpgradePoints;
	public int[] world3UpgradePoints;
	
	/// <summary>
	/// Life and energy are plain counters, not WeaponLevel tiers. upgradeAvailable offers a step at
	/// 0, 1 and 2, so three purchases in all. upgradeWeapon adds 1 and sellWeapon subtracts 1, and
	/// neither checks a bound.
	/// </summary>
	public int volLifeLevel;
	public int volEnergyLevel;
	/// <summary>
	/// Bullet, laser, heat-seeker and special weapons each carry load-time, damage and count tiers.
	/// A tier moves one step at a time between STANDARD, UPGRADE_1 and UPGRADE_2 through
	/// upgradeWeaponLevel and sellWeaponLevel.
	/// </summary>
	public WeaponLevel volBulletLoadTimeLevel;
	public WeaponLevel volBulletDamageLevel;
	public WeaponLevel volBulletCountLevel;
	/// <summary>
	/// Only the laser and the heat seeker have a lock state. upgradeAvailable looks at their tiers
	/// only while they are unlocked, and lockWeapon puts the three tiers back to STANDARD when it
	/// locks one again.
	/// </summary>
	public WeaponState volLaserState;
	public WeaponLevel volLaserLoadTimeLevel;
	public WeaponLevel volLaserDamageLevel;
	public WeaponLevel volLaserCountLevel;
	public WeaponState volHeatSeekerState;
	public WeaponLevel volHeatSeekerLoadTimeLevel;
	public WeaponLevel volHeatSeekerDamageLevel;
	public WeaponLevel volHeatSeekerCountLevel;
	/// <summary>
	/// The special weapon, like the bullet, has no lock state, so upgradeAvailable offers its tiers
	/// whenever the fighter's own checks are reached.
	/// </summary>
	public WeaponLevel volSpecialLoadTimeLevel;
	public WeaponLevel volSpecialDamageLevel;
	public WeaponLevel volSpecialCountLevel;

	/// <summary>
	/// Same layout as the Vol105 group, for Destroyer401, whose checks in upgradeAvailable also
	/// depend on destroyerState; lockFighter resets this whole block at once.
	/// </summary>
	public int destroyerLifeLevel;
	public int destroyerEnergyLevel;
	public WeaponLevel destroyerBulletLoadTimeLevel;
	public WeaponLevel destroyerBulletDamageLevel;
	public WeaponLevel destroyerBulletCountLevel;
	public WeaponState destroyerLaserState;
	public WeaponLevel destroyerLaserLoadTimeLevel;
	public WeaponLevel destroyerLaserDamageLevel;
	public WeaponLevel destroyerLaserCountLevel;
	public WeaponState destroyerHeatSeekerState;
	public WeaponLevel destroyerHeatSeekerLoadTimeLevel;
	public WeaponLevel destroyerHeatSeekerDamageLevel;
	public WeaponLevel destroyerHeatSeekerCountLevel;
	public WeaponLevel destroyerSpecialLoadTimeLevel;
	public WeaponLevel destroyerSpecialDamageLevel;
	public WeaponLevel destroyerSpecialCountLevel;
	
	/// <summary>
	/// Sikorn312 block, with the same shape and rules as the Destroyer401 block above.
	/// </summary>
	public int sikornLifeLevel;
	public int sikornEnergyLevel;
	public WeaponLevel sikornBulletLoadTimeLevel;
	public WeaponLevel sikornBulletDamageLevel;
	public WeaponLevel sikornBulletCountLevel;
	public WeaponState sikornLaserState;
	public WeaponLevel sikornLaserLoadTimeLevel;
	public WeaponLevel sikornLaserDamageLevel;
	public WeaponLevel sikornLaserCountLevel;
	public WeaponState sikornHeatSeekerState;
	public WeaponLevel sikornHeatSeekerLoadTimeLevel;
	public WeaponLevel sikornHeatSeekerDamageLevel;
	public WeaponLevel sikornHeatSeekerCountLevel;
	public WeaponLevel sikornSpecialLoadTimeLevel;
	public WeaponLevel sikornSpecialDamageLevel;
	public WeaponLevel sikornSpecialCountLevel;
	
	/// <summary>
	/// Avex241 block, with the same shape and rules; save, load and clone handle it field by field
	/// like the other three.
	/// </summary>
	public int avexLifeLevel;
	public int avexEnergyLevel;
	public WeaponLevel avexBulletLoadTimeLevel;
	public WeaponLevel avexBulletDamageLevel;
	public WeaponLevel avexBulletCountLevel;
	public WeaponState avexLaserState;
	public WeaponLevel avexLaserLoadTimeLevel;
	public WeaponLevel avexLaserDamageLevel;
	public WeaponLevel avexLaserCountLevel;
	public WeaponState avexHeatSeekerState;
	public WeaponLevel avexHeatSeekerLoadTimeLevel;
	public WeaponLevel avexHeatSeekerDamageLevel;
	public WeaponLevel avexHeatSeekerCountLevel;
	public WeaponLevel avexSpecialLoadTimeLevel;
	public WeaponLevel avexSpecialDamageLevel;
	public WeaponLevel avexSpecialCountLevel;
	
	/// <summary>
	/// Separator placed between a prefix and the profile index and, in the per-level keys, between
	/// the index, the world suffix and the level index.
	/// </summary>
	[NonSerialized]
	public const string UNDER_SCORE = "_";
	/// <summary>
	/// These prefixes are the stored key names. Renaming one leaves data saved under the old name
	/// unread, and load then falls back to its default for that field. Each prefix must also differ
	/// from every other, because two fields sharing one would overwrite each other in save.
	/// </summary>
	[NonSerialized]
	public const string PROFILE_UPGRADE_POINTS = "P_U_P";
	[NonSerialized]
	public const string PROFILE_WORLD = "P_WORLD";
	[NonSerialized]
	public const string PROFILE_WAVE = "P_WAVE";
	[NonSerialized]
	public const string PROFILE_SCORE = "P_SCORE";
	[NonSerialized]
	public const string PROFILE_HIDE_PARTICLES = "P_H_P";
	/// <summary>
	/// Prefix of the per-level best keys. With the current level counts this gives 70 keys per
	/// profile (20 + 20 + 20 + 10).
	/// </summary>
	[NonSerialized]
	public const string PROFILE_WORLD_LEVEL_UPGRADE_POINTS = "P_W_L_UP";
	/// <summary>
	/// Fighter lock states are stored as the WEAPON_STATE_*_INDEX numbers, not as enum values.
	/// </summary>
	[NonSerialized]
	public const string PROFILE_AVEX_STATE = "P_A_S";
	[NonSerialized]
	public const string PROFILE_SIKORN_STATE = "P_S_S";
	[NonSerialized]
	public const string PROFILE_DESTROYER_STATE = "P_D_S";
	/// <summary>
	/// Vol105 keys. The life and energy keys hold the raw counters; the rest hold WeaponState or
	/// WeaponLevel converted to their index constants.
	/// </summary>
	[NonSerialized]
	public const string PROFILE_VOL_LIFE_LEVEL = "P_V_L_L";
	[NonSerialized]
	public const string PROFILE_VOL_ENERGY_LEVEL = "P_V_E_L";
	[NonSerialized]
	public const string PROFILE_VOL_BULLET_LOAD_TIME_LEVEL = "P_V_B_LT_L";
	[NonSerialized]
	public const string PROFILE_VOL_BULLET_DAMAGE_LEVEL = "P_V_B_D_L";
	[NonSerialized]
	public const string PROFILE_VOL_BULLET_COUNT_LEVEL = "P_V_B_C_L";
	[NonSerialized]
	public const string PROFILE_VOL_LASER_STATE = "P_V_L_S";
	[NonSerialized]
	public const string PROFILE_VOL_LASER_LOAD_TIME_LEVEL = "P_V_L_LT_L";
	[NonSerialized]
	public const string PROFILE_VOL_LASER_DAMAGE_LEVEL = "P_V_L_D_L";
	[NonSerialized]
	public const string PROFILE_VOL_LASER_COUNT_LEVEL = "P_V_L_C_L";
	[NonSerialized]
	public const string PROFILE_VOL_HS_STATE = "P_V_H_S";
	[NonSerialized]
	public const string PROFILE_VOL_HS_LOAD_TIME_LEVEL = "P_V_H_LT_L";
	[NonSerialized]
	public const string PROFILE_VOL_HS_DAMAGE_LEVEL = "P_V_H_D_L";
	[NonSerialized]
	public const string PROFILE_VOL_HS_COUNT_LEVEL = "P_V_H_C_L";
	[NonSerialized]
	public const string PROFILE_VOL_SP_LOAD_TIME_LEVEL = "P_V_SP_LT_L";
	[NonSerialized]
	public const string PROFILE_VOL_SP_DAMAGE_LEVEL = "P_V_SP_D_L";
	[NonSerialized]
	public const string PROFILE_VOL_SP_COUNT_LEVEL = "P_V_SP_C_L";
	/// <summary>
	/// Avex241 keys, one for each field of the avex block, laid out like the Vol105 keys.
	/// </summary>
	[NonSerialized]
	public const string PROFILE_AVEX_LIFE_LEVEL = "P_A_L_L";
	[NonSerialized]
	public const string PROFILE_AVEX_ENERGY_LEVEL = "P_A_E_L";
	[NonSerialized]
	public const string PROFILE_AVEX_BULLET_LOAD_TIME_LEVEL = "P_A_B_LT_L";
	[NonSerialized]
	public const string PROFILE_AVEX_BULLET_DAMAGE_LEVEL = "P_A_B_D_L";
	[NonSerialized]
	public const string PROFILE_AVEX_BULLET_COUNT_LEVEL = "P_A_B_C_L";
	[NonSerialized]
	public const string PROFILE_AVEX_LASER_STATE = "P_A_L_S";
	[NonSerialized]
	public const string PROFILE_AVEX_LASER_LOAD_TIME_LEVEL = "P_A_L_LT_L";
	[NonSerialized]
	public const string PROFILE_AVEX_LASER_DAMAGE_LEVEL = "P_A_L_D_L";
	[NonSerialized]
	public const string PROFILE_AVEX_LASER_COUNT_LEVEL = "P_A_L_C_L";
	[NonSerialized]
	public const string PROFILE_AVEX_HS_STATE = "P_A_H_S";
	[NonSerialized]
	public const string PROFILE_AVEX_HS_LOAD_TIME_LEVEL = "P_A_H_LT_L";
	[NonSerialized]
	public const string PROFILE_AVEX_HS_DAMAGE_LEVEL = "P_A_H_D_L";
	[NonSerialized]
	public const string PROFILE_AVEX_HS_COUNT_LEVEL = "P_A_H_C_L";
	[NonSerialized]
	public const string PROFILE_AVEX_SP_LOAD_TIME_LEVEL = "P_A_SP_LT_L";
	[NonSerialized]
	public const string PROFILE_AVEX_SP_DAMAGE_LEVEL = "P_A_SP_D_L";
	[NonSerialized]
	public const string PROFILE_AVEX_SP_COUNT_LEVEL = "P_A_SP_C_L";
	/// <summary>
	/// Sikorn312 keys. Each one must match between save and load, which build them with identical
	/// expressions.
	/// </summary>
	[NonSerialized]
	public const string PROFILE_SIKORN_LIFE_LEVEL = "P_S_L_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_ENERGY_LEVEL = "P_S_E_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_BULLET_LOAD_TIME_LEVEL = "P_S_B_LT_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_BULLET_DAMAGE_LEVEL = "P_S_B_D_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_BULLET_COUNT_LEVEL = "P_S_B_C_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_LASER_STATE = "P_S_L_S";
	[NonSerialized]
	public const string PROFILE_SIKORN_LASER_LOAD_TIME_LEVEL = "P_S_L_LT_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_LASER_DAMAGE_LEVEL = "P_S_L_D_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_LASER_COUNT_LEVEL = "P_S_L_C_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_HS_STATE = "P_S_H_S";
	[NonSerialized]
	public const string PROFILE_SIKORN_HS_LOAD_TIME_LEVEL = "P_S_H_LT_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_HS_DAMAGE_LEVEL = "P_S_H_D_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_HS_COUNT_LEVEL = "P_S_H_C_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_SP_LOAD_TIME_LEVEL = "P_S_SP_LT_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_SP_DAMAGE_LEVEL = "P_S_SP_D_L";
	[NonSerialized]
	public const string PROFILE_SIKORN_SP_COUNT_LEVEL = "P_S_SP_C_L";
	/// <summary>
	/// Destroyer401 keys. With these, each of the four fighters has 16 keys: life, energy, three
	/// bullet tiers, a laser state and three tiers, a heat-seeker state and three tiers, and three
	/// special tiers.
	/// </summary>
	[NonSerialized]
	public const string PROFILE_DESTROYER_LIFE_LEVEL = "P_D_L_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_ENERGY_LEVEL = "P_D_E_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_BULLET_LOAD_TIME_LEVEL = "P_D_B_LT_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_BULLET_DAMAGE_LEVEL = "P_D_B_D_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_BULLET_COUNT_LEVEL = "P_D_B_C_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_LASER_STATE = "P_D_L_S";
	[NonSerialized]
	public const string PROFILE_DESTROYER_LASER_LOAD_TIME_LEVEL = "P_D_L_LT_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_LASER_DAMAGE_LEVEL = "P_D_L_D_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_LASER_COUNT_LEVEL = "P_D_L_C_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_HS_STATE = "P_D_H_S";
	[NonSerialized]
	public const string PROFILE_DESTROYER_HS_LOAD_TIME_LEVEL = "P_D_H_LT_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_HS_DAMAGE_LEVEL = "P_D_H_D_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_HS_COUNT_LEVEL = "P_D_H_C_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_SP_LOAD_TIME_LEVEL = "P_D_SP_LT_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_SP_DAMAGE_LEVEL = "P_D_SP_D_L";
	[NonSerialized]
	public const string PROFILE_DESTROYER_SP_COUNT_LEVEL = "P_D_SP_C_L";
	/// <summary>
	/// Stored numbers for WeaponState. A missing key reads back as 0, which maps to LOCKED, so a
	/// profile that was never saved loads with everything locked. Changing these values would
	/// misread saves written with the old ones.
	/// </summary>
	[NonSerialized]
	public const int WEAPON_STATE_LOCKED_INDEX = 0;
	[NonSerialized]
	public const int WEAPON_STATE_UNLOCKED_INDEX = 1;
	/// <summary>
	/// Stored numbers for WeaponLevel. 0 doubles as the result for a missing key, so absent tiers
	/// load as STANDARD.
	/// </summary>
	[NonSerialized]
	public const int WEAPON_LEVEL_STANDARD_INDEX = 0;
	[NonSerialized]
	public const int WEAPON_LEVEL_UPGRADE_1_INDEX = 1;
	[NonSerialized]
	public const int WEAPON_LEVEL_UPGRADE_2_INDEX = 2;
	
	/// <summary>
	/// A new instance gets resetFields' starting values: 100 points, world 1, wave 1, and
	/// everything locked or at STANDARD. Nothing is read from or written to PlayerPrefs here. index
	/// stays 0 until it is set, and stored data comes in only through load.
	/// </summary>
	public ProfileData(){
		// The arrays must exist before resetFields runs, because it writes a zero into every slot;
		// calling it first would throw NullReferenceException. Their lengths must equal
		// getNumberOfLevels for worlds 1 to 4, or the loops in resetFields, save, load and clone
		// would run past the end.
		this.world0UpgradePoints = new int[W0_NUMBER_OF_LEVELS];
		this.world1UpgradePoints = new int[W1_NUMBER_OF_LEVELS];
		this.world2UpgradePoints = new int[W2_NUMBER_OF_LEVELS];
		this.world3UpgradePoints = new int[W3_NUMBER_OF_LEVELS];
		this.resetFields();
	}
	/// <summary>
	/// Takes a 1-based world number. Worlds 1 to 4 map to the W0 to W3 counts, so
	/// getNumberOfLevels(1) is 20 and getNumberOfLevels(4) is 10.
	/// </summary>
	public static int getNumberOfLevels(int world){
		switch(world){
			case 1: return W0_NUMBER_OF_LEVELS;
			case 2: return W1_NUMBER_OF_LEVELS;
			case 3: return W2_NUMBER_OF_LEVELS;
			case 4: return W3_NUMBER_OF_LEVELS;
		}
		// Any other world, including 0, has 0 levels. Loops bounded by it then do nothing, and
		// update treats any wave above 0 in such a world as past its end.
		return 0;
	}
	public virtual bool isShowParticles(){
		return true;
	}
	/// <summary>
	/// Flips the particle flag and then stores the whole profile, not just this field, because save
	/// writes every key.
	/// </summary>
	public virtual void  switchShowParticles(){
		// 0 becomes 1 and anything else becomes 0, so an unexpected stored value such as 2 turns
		// into 0 on the first switch.
		hideParticles = ((hideParticles ==0)?1:0);
		save();
	}
	/// <summary>
	/// Adds the four fighters' energy counters, including those of locked fighters. With vol at 2,
	/// avex at 1 and the others at 0, the result is 3. lockFighter zeroes a fighter's counter,
	/// which removes that fighter's share.
	/// </summary>
	public virtual int  getEnergyLevel(){
		return volEnergyLevel + avexEnergyLevel + sikornEnergyLevel + destroyerEnergyLevel;
	}
	/// <summary>
	/// Unlike the other lookups, this one takes a 0-based world: 0 returns world0UpgradePoints and
	/// 3 returns world3UpgradePoints. It returns the live array, so writes through it change the
	/// profile without saving.
	/// </summary>
	public virtual int[] getWorldUpgradePoints(int world){
		switch(world){
			case 0:
				return world0UpgradePoints;
			case 1:
				return world1UpgradePoints;
			case 2:
				return world2UpgradePoints;
			case 3:
				return world3UpgradePoints;
		}
		// Any other world, including 4, gives null, which has to be checked before indexing.
		return null;
	}
	/// <summary>
	/// Clears progress, bests, points and every upgrade, then overwrites the stored keys for this
	/// index; index and hideParticles keep their values.
	/// </summary>
	public virtual void  reset(){
		this.resetFields();
		save();
	}
	/// <summary>
	/// Returns true as soon as one next step is affordable. For each counter or tier it asks
	/// whether the current level has a following step and whether upgradePoints reaches that step's
	/// cost in gameData. A counter at 3 or more and a tier at UPGRADE_2 offer nothing. Locked
	/// fighters, lasers and heat seekers are tested only against their unlock price. Every branch
	/// that matches returns, so the checks add up to one OR over all possible next steps, and their
	/// order only decides which one hits first.
	/// </summary>
	public virtual bool  upgradeAvailable(GameData gameData){
		// A life or energy step is chosen by the counter's value: at 0 the price is lifeUpgrade1,
		// at 1 lifeUpgrade2, at 2 lifeUpgrade3. For example, with volLifeLevel at 1, 120 points
		// and a lifeUpgrade2 of 100, the method returns true here.
		if(volLifeLevel == 0 && upgradePoints >= gameData.volUpgradeData.lifeUpgrade1){
			return true;
		}else if(volLifeLevel == 1 && upgradePoints >= gameData.volUpgradeData.lifeUpgrade2){
			return true;
		}else if(volLifeLevel == 2 && upgradePoints >= gameData.volUpgradeData.lifeUpgrade3){
			return true;
		}else if(volEnergyLevel == 0 && upgradePoints >= gameData.volUpgradeData.energyUpgrade1){
			return true;
		}else if(volEnergyLevel == 1 && upgradePoints >= gameData.volUpgradeData.energyUpgrade2){
			return true;
		}else if(volEnergyLevel == 2 && upgradePoints >= gameData.volUpgradeData.energyUpgrade3){
			return true;
		}else if(volBulletDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.bulletDamageUpgrade1){
			return true;
		}else if(volBulletDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.bulletDamageUpgrade2){
			return true;
		}else if(volBulletLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.bulletLoadTimeUpgrade1){
			return true;
		}else if(volBulletLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.bulletLoadTimeUpgrade2){
			return true;
		}else if(volBulletCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.bulletCountUpgrade1){
			return true;
		}else if(volBulletCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.bulletCountUpgrade2){
			return true;
		}else if(volLaserState == WeaponState.LOCKED){
			if(upgradePoints >= gameData.volUpgradeData.laserUnlock){
				return true;
			}
		}else{
			// Laser tiers are looked at only while the laser is unlocked. A locked laser's tiers
			// are ignored, even if they are not STANDARD.
			if(volLaserDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.laserDamageUpgrade1){
				return true;
			}else if(volLaserDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.laserDamageUpgrade2){
				return true;
			}else if(volLaserLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.laserLoadTimeUpgrade1){
				return true;
			}else if(volLaserLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.laserLoadTimeUpgrade2){
				return true;
			}else if(volLaserCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.laserCountUpgrade1){
				return true;
			}else if(volLaserCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.laserCountUpgrade2){
				return true;
			}
		}
		// This is a new if, not part of the chain above, so the heat seeker is tested whatever the
		// laser's state.
		if(volHeatSeekerState == WeaponState.LOCKED){
			if(upgradePoints >= gameData.volUpgradeData.heatSeekerUnlock){
				return true;
			}
		}else{
			if(volHeatSeekerDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.heatSeekerDamageUpgrade1){
				return true;
			}else if(volHeatSeekerDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.heatSeekerDamageUpgrade2){
				return true;
			}else if(volHeatSeekerLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.heatSeekerLoadTimeUpgrade1){
				return true;
			}else if(volHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.heatSeekerLoadTimeUpgrade2){
				return true;
			}else if(volHeatSeekerCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.heatSeekerCountUpgrade1){
				return true;
			}else if(volHeatSeekerCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.heatSeekerCountUpgrade2){
				return true;
			}
		}
		// The Avex241 checks hang off the end of this special-weapon chain. Because every earlier
		// branch that matches returns, they run exactly when no special step was affordable.
		if(volSpecialDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.specialDamageUpgrade1){
			return true;
		}else if(volSpecialDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.specialDamageUpgrade2){
			return true;
		}else if(volSpecialLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.specialLoadTimeUpgrade1){
			return true;
		}else if(volSpecialLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.specialLoadTimeUpgrade2){
			return true;
		}else if(volSpecialCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.volUpgradeData.specialCountUpgrade1){
			return true;
		}else if(volSpecialCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.volUpgradeData.specialCountUpgrade2){
			return true;
		}else if(avexState == WeaponState.LOCKED){
			if(upgradePoints >= gameData.avexUpgradeData.fighterUnlock){
				return true;
			}
		}else{
			// An unlocked Avex241 gets the same checks as Vol105, priced from avexUpgradeData,
			// including the nested unlock tests for its laser and heat seeker.
			if(avexLifeLevel == 0 && upgradePoints >= gameData.avexUpgradeData.lifeUpgrade1){
				return true;
			}else if(avexLifeLevel == 1 && upgradePoints >= gameData.avexUpgradeData.lifeUpgrade2){
				return true;
			}else if(avexLifeLevel == 2 && upgradePoints >= gameData.avexUpgradeData.lifeUpgrade3){
				return true;
			}else if(avexEnergyLevel == 0 && upgradePoints >= gameData.avexUpgradeData.energyUpgrade1){
				return true;
			}else if(avexEnergyLevel == 1 && upgradePoints >= gameData.avexUpgradeData.energyUpgrade2){
				return true;
			}else if(avexEnergyLevel == 2 && upgradePoints >= gameData.avexUpgradeData.energyUpgrade3){
				return true;
			}else if(avexBulletDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.bulletDamageUpgrade1){
				return true;
			}else if(avexBulletDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.bulletDamageUpgrade2){
				return true;
			}else if(avexBulletLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.bulletLoadTimeUpgrade1){
				return true;
			}else if(avexBulletLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.bulletLoadTimeUpgrade2){
				return true;
			}else if(avexBulletCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.bulletCountUpgrade1){
				return true;
			}else if(avexBulletCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.bulletCountUpgrade2){
				return true;
			}else if(avexLaserState == WeaponState.LOCKED){
				if(upgradePoints >= gameData.avexUpgradeData.laserUnlock){
					return true;
				}
			}else{
				if(avexLaserDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.laserDamageUpgrade1){
					return true;
				}else if(avexLaserDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.laserDamageUpgrade2){
					return true;
				}else if(avexLaserLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.laserLoadTimeUpgrade1){
					return true;
				}else if(avexLaserLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.laserLoadTimeUpgrade2){
					return true;
				}else if(avexLaserCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.laserCountUpgrade1){
					return true;
				}else if(avexLaserCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.laserCountUpgrade2){
					return true;
				}
			}
			if(avexHeatSeekerState == WeaponState.LOCKED){
				if(upgradePoints >= gameData.avexUpgradeData.heatSeekerUnlock){
					return true;
				}
			}else{
				if(avexHeatSeekerDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.heatSeekerDamageUpgrade1){
					return true;
				}else if(avexHeatSeekerDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.heatSeekerDamageUpgrade2){
					return true;
				}else if(avexHeatSeekerLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade1){
					return true;
				}else if(avexHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade2){
					return true;
				}else if(avexHeatSeekerCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.heatSeekerCountUpgrade1){
					return true;
				}else if(avexHeatSeekerCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.heatSeekerCountUpgrade2){
					return true;
				}
			}
			if(avexSpecialDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.specialDamageUpgrade1){
				return true;
			}else if(avexSpecialDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.specialDamageUpgrade2){
				return true;
			}else if(avexSpecialLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.specialLoadTimeUpgrade1){
				return true;
			}else if(avexSpecialLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.specialLoadTimeUpgrade2){
				return true;
			}else if(avexSpecialCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.avexUpgradeData.specialCountUpgrade1){
				return true;
			}else if(avexSpecialCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.avexUpgradeData.specialCountUpgrade2){
				return true;
			}
		}
		// Sikorn312 is a separate if, so it is checked even when Avex241 is locked and
		// unaffordable.
		if(sikornState == WeaponState.LOCKED){
			if(upgradePoints >= gameData.sikornUpgradeData.fighterUnlock){
				return true;
			}
		}else{
			if(sikornLifeLevel == 0 && upgradePoints >= gameData.sikornUpgradeData.lifeUpgrade1){
				return true;
			}else if(sikornLifeLevel == 1 && upgradePoints >= gameData.sikornUpgradeData.lifeUpgrade2){
				return true;
			}else if(sikornLifeLevel == 2 && upgradePoints >= gameData.sikornUpgradeData.lifeUpgrade3){
				return true;
			}else if(sikornEnergyLevel == 0 && upgradePoints >= gameData.sikornUpgradeData.energyUpgrade1){
				return true;
			}else if(sikornEnergyLevel == 1 && upgradePoints >= gameData.sikornUpgradeData.energyUpgrade2){
				return true;
			}else if(sikornEnergyLevel == 2 && upgradePoints >= gameData.sikornUpgradeData.energyUpgrade3){
				return true;
			}else if(sikornBulletDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.bulletDamageUpgrade1){
				return true;
			}else if(sikornBulletDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.bulletDamageUpgrade2){
				return true;
			}else if(sikornBulletLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.bulletLoadTimeUpgrade1){
				return true;
			}else if(sikornBulletLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.bulletLoadTimeUpgrade2){
				return true;
			}else if(sikornBulletCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.bulletCountUpgrade1){
				return true;
			}else if(sikornBulletCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.bulletCountUpgrade2){
				return true;
			}else if(sikornLaserState == WeaponState.LOCKED){
				if(upgradePoints >= gameData.sikornUpgradeData.laserUnlock){
					return true;
				}
			}else{
				if(sikornLaserDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.laserDamageUpgrade1){
					return true;
				}else if(sikornLaserDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.laserDamageUpgrade2){
					return true;
				}else if(sikornLaserLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.laserLoadTimeUpgrade1){
					return true;
				}else if(sikornLaserLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.laserLoadTimeUpgrade2){
					return true;
				}else if(sikornLaserCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.laserCountUpgrade1){
					return true;
				}else if(sikornLaserCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.laserCountUpgrade2){
					return true;
				}
			}
			if(sikornHeatSeekerState == WeaponState.LOCKED){
				if(upgradePoints >= gameData.sikornUpgradeData.heatSeekerUnlock){
					return true;
				}
			}else{
				if(sikornHeatSeekerDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.heatSeekerDamageUpgrade1){
					return true;
				}else if(sikornHeatSeekerDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.heatSeekerDamageUpgrade2){
					return true;
				}else if(sikornHeatSeekerLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade1){
					return true;
				}else if(sikornHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade2){
					return true;
				}else if(sikornHeatSeekerCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.heatSeekerCountUpgrade1){
					return true;
				}else if(sikornHeatSeekerCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.heatSeekerCountUpgrade2){
					return true;
				}
			}
			if(sikornSpecialDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.specialDamageUpgrade1){
				return true;
			}else if(sikornSpecialDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.specialDamageUpgrade2){
				return true;
			}else if(sikornSpecialLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.specialLoadTimeUpgrade1){
				return true;
			}else if(sikornSpecialLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.specialLoadTimeUpgrade2){
				return true;
			}else if(sikornSpecialCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.sikornUpgradeData.specialCountUpgrade1){
				return true;
			}else if(sikornSpecialCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.sikornUpgradeData.specialCountUpgrade2){
				return true;
			}
		}
		// Destroyer401 follows the same pattern, priced from destroyerUpgradeData.
		if(destroyerState == WeaponState.LOCKED){
			if(upgradePoints >= gameData.destroyerUpgradeData.fighterUnlock){
				return true;
			}
		}else{
			if(destroyerLifeLevel == 0 && upgradePoints >= gameData.destroyerUpgradeData.lifeUpgrade1){
				return true;
			}else if(destroyerLifeLevel == 1 && upgradePoints >= gameData.destroyerUpgradeData.lifeUpgrade2){
				return true;
			}else if(destroyerLifeLevel == 2 && upgradePoints >= gameData.destroyerUpgradeData.lifeUpgrade3){
				return true;
			}else if(destroyerEnergyLevel == 0 && upgradePoints >= gameData.destroyerUpgradeData.energyUpgrade1){
				return true;
			}else if(destroyerEnergyLevel == 1 && upgradePoints >= gameData.destroyerUpgradeData.energyUpgrade2){
				return true;
			}else if(destroyerEnergyLevel == 2 && upgradePoints >= gameData.destroyerUpgradeData.energyUpgrade3){
				return true;
			}else if(destroyerBulletDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.bulletDamageUpgrade1){
				return true;
			}else if(destroyerBulletDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.bulletDamageUpgrade2){
				return true;
			}else if(destroyerBulletLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.bulletLoadTimeUpgrade1){
				return true;
			}else if(destroyerBulletLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.bulletLoadTimeUpgrade2){
				return true;
			}else if(destroyerBulletCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.bulletCountUpgrade1){
				return true;
			}else if(destroyerBulletCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.bulletCountUpgrade2){
				return true;
			}else if(destroyerLaserState == WeaponState.LOCKED){
				if(upgradePoints >= gameData.destroyerUpgradeData.laserUnlock){
					return true;
				}
			}else{
				if(destroyerLaserDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.laserDamageUpgrade1){
					return true;
				}else if(destroyerLaserDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.laserDamageUpgrade2){
					return true;
				}else if(destroyerLaserLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.laserLoadTimeUpgrade1){
					return true;
				}else if(destroyerLaserLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.laserLoadTimeUpgrade2){
					return true;
				}else if(destroyerLaserCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.laserCountUpgrade1){
					return true;
				}else if(destroyerLaserCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.laserCountUpgrade2){
					return true;
				}
			}
			if(destroyerHeatSeekerState == WeaponState.LOCKED){
				if(upgradePoints >= gameData.destroyerUpgradeData.heatSeekerUnlock){
					return true;
				}
			}else{
				if(destroyerHeatSeekerDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.heatSeekerDamageUpgrade1){
					return true;
				}else if(destroyerHeatSeekerDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.heatSeekerDamageUpgrade2){
					return true;
				}else if(destroyerHeatSeekerLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade1){
					return true;
				}else if(destroyerHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade2){
					return true;
				}else if(destroyerHeatSeekerCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.heatSeekerCountUpgrade1){
					return true;
				}else if(destroyerHeatSeekerCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.heatSeekerCountUpgrade2){
					return true;
				}
			}
			if(destroyerSpecialDamageLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.specialDamageUpgrade1){
				return true;
			}else if(destroyerSpecialDamageLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.specialDamageUpgrade2){
				return true;
			}else if(destroyerSpecialLoadTimeLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.specialLoadTimeUpgrade1){
				return true;
			}else if(destroyerSpecialLoadTimeLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.specialLoadTimeUpgrade2){
				return true;
			}else if(destroyerSpecialCountLevel == WeaponLevel.STANDARD && upgradePoints >= gameData.destroyerUpgradeData.specialCountUpgrade1){
				return true;
			}else if(destroyerSpecialCountLevel == WeaponLevel.UPGRADE_1 && upgradePoints >= gameData.destroyerUpgradeData.specialCountUpgrade2){
				return true;
			}
		}
		// Reached only when no step of any fighter, locked or not, is affordable; for example, 0
		// points with every price above 0 ends here.
		return false;
	}
	/// <summary>
	/// Spends usedUpgradePoints, raises one counter or tier of one fighter, and then saves. The
	/// price is passed in rather than looked up, so the caller sets it. Nothing here checks that
	/// points stay at or above zero, or that the fighter or weapon is unlocked.
	/// </summary>
	public virtual void  upgradeWeapon(FighterType fighterType, ActiveWeapon weapon, UpgradeType upgradeType, int usedUpgradePoints){
		// Points are deducted before the switch, so they are spent even when fighterType, weapon
		// or upgradeType matches no field below.
		upgradePoints -= usedUpgradePoints;
		switch(fighterType){
		//VOL
			case FighterType.Vol105:
				// LIFE and ENERGY ignore the weapon argument and add one to the counter with no
				// cap. After three purchases upgradeAvailable stops offering more, but this method
				// would still count on to 4.
				if(upgradeType == UpgradeType.LIFE){
					volLifeLevel++;
				}else if(upgradeType == UpgradeType.ENERGY){
					volEnergyLevel++;
				}else{
					// For every other upgrade type, the weapon picks the group of fields. An
					// ActiveWeapon without a case leaves every field unchanged.
					switch(weapon){
						case ActiveWeapon.BULLET:
							switch(upgradeType){
								// WARHEAD raises the Damage tier, while LOAD_TIME and COUNT raise
								// the LoadTime and Count tiers. A tier already at UPGRADE_2 stays
								// there, because upgradeWeaponLevel stops at that level.
								case UpgradeType.WARHEAD:
									volBulletDamageLevel = this.upgradeWeaponLevel(volBulletDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									volBulletLoadTimeLevel = this.upgradeWeaponLevel(volBulletLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									volBulletCountLevel = this.upgradeWeaponLevel(volBulletCountLevel);
									break;
							}
							break;
						case ActiveWeapon.LASER:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									volLaserDamageLevel = this.upgradeWeaponLevel(volLaserDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									volLaserLoadTimeLevel = this.upgradeWeaponLevel(volLaserLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									volLaserCountLevel = this.upgradeWeaponLevel(volLaserCountLevel);
									break;
							}
							break;
						case ActiveWeapon.HEAT_SEEKER:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									volHeatSeekerDamageLevel = this.upgradeWeaponLevel(volHeatSeekerDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									volHeatSeekerLoadTimeLevel = this.upgradeWeaponLevel(volHeatSeekerLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									volHeatSeekerCountLevel = this.upgradeWeaponLevel(volHeatSeekerCountLevel);
									break;
							}
							break;
						case ActiveWeapon.SPECIAL:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									volSpecialDamageLevel = this.upgradeWeaponLevel(volSpecialDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									volSpecialLoadTimeLevel = this.upgradeWeaponLevel(volSpecialLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									volSpecialCountLevel = this.upgradeWeaponLevel(volSpecialCountLevel);
									break;
							}
							break;
					}
				}
				break;
		//AVEX
			case FighterType.Avex241:
				// The Avex241 branch mirrors the Vol105 branch field for field; it does not read
				// avexState.
				if(upgradeType == UpgradeType.LIFE){
					avexLifeLevel++;
				}else if(upgradeType == UpgradeType.ENERGY){
					avexEnergyLevel++;
				}else{
					switch(weapon){
						case ActiveWeapon.BULLET:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									avexBulletDamageLevel = this.upgradeWeaponLevel(avexBulletDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									avexBulletLoadTimeLevel = this.upgradeWeaponLevel(avexBulletLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									avexBulletCountLevel = this.upgradeWeaponLevel(avexBulletCountLevel);
									break;
							}
							break;
						case ActiveWeapon.LASER:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									avexLaserDamageLevel = this.upgradeWeaponLevel(avexLaserDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									avexLaserLoadTimeLevel = this.upgradeWeaponLevel(avexLaserLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									avexLaserCountLevel = this.upgradeWeaponLevel(avexLaserCountLevel);
									break;
							}
							break;
						case ActiveWeapon.HEAT_SEEKER:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									avexHeatSeekerDamageLevel = this.upgradeWeaponLevel(avexHeatSeekerDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									avexHeatSeekerLoadTimeLevel = this.upgradeWeaponLevel(avexHeatSeekerLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									avexHeatSeekerCountLevel = this.upgradeWeaponLevel(avexHeatSeekerCountLevel);
									break;
							}
							break;
						case ActiveWeapon.SPECIAL:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									avexSpecialDamageLevel = this.upgradeWeaponLevel(avexSpecialDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									avexSpecialLoadTimeLevel = this.upgradeWeaponLevel(avexSpecialLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									avexSpecialCountLevel = this.upgradeWeaponLevel(avexSpecialCountLevel);
									break;
							}
							break;
					}
				}
				break;
		//SIKORN
			case FighterType.Sikorn312:
				// The Sikorn312 branch has the same structure as the two above and does not read
				// sikornState.
				if(upgradeType == UpgradeType.LIFE){
					sikornLifeLevel++;
				}else if(upgradeType == UpgradeType.ENERGY){
					sikornEnergyLevel++;
				}else{
					switch(weapon){
						case ActiveWeapon.BULLET:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									sikornBulletDamageLevel = this.upgradeWeaponLevel(sikornBulletDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									sikornBulletLoadTimeLevel = this.upgradeWeaponLevel(sikornBulletLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									sikornBulletCountLevel = this.upgradeWeaponLevel(sikornBulletCountLevel);
									break;
							}
							break;
						case ActiveWeapon.LASER:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									sikornLaserDamageLevel = this.upgradeWeaponLevel(sikornLaserDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									sikornLaserLoadTimeLevel = this.upgradeWeaponLevel(sikornLaserLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									sikornLaserCountLevel = this.upgradeWeaponLevel(sikornLaserCountLevel);
									break;
							}
							break;
						case ActiveWeapon.HEAT_SEEKER:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									sikornHeatSeekerDamageLevel = this.upgradeWeaponLevel(sikornHeatSeekerDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									sikornHeatSeekerLoadTimeLevel = this.upgradeWeaponLevel(sikornHeatSeekerLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									sikornHeatSeekerCountLevel = this.upgradeWeaponLevel(sikornHeatSeekerCountLevel);
									break;
							}
							break;
						case ActiveWeapon.SPECIAL:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									sikornSpecialDamageLevel = this.upgradeWeaponLevel(sikornSpecialDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									sikornSpecialLoadTimeLevel = this.upgradeWeaponLevel(sikornSpecialLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									sikornSpecialCountLevel = this.upgradeWeaponLevel(sikornSpecialCountLevel);
									break;
							}
							break;
					}
				}
				break;
		//DESTROYER
			case FighterType.Destroyer401:
				// The Destroyer401 branch completes the four fighters. A FighterType with no case
				// falls through the switch with only the points changed.
				if(upgradeType == UpgradeType.LIFE){
					destroyerLifeLevel++;
				}else if(upgradeType == UpgradeType.ENERGY){
					destroyerEnergyLevel++;
				}else{
					switch(weapon){
						case ActiveWeapon.BULLET:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									destroyerBulletDamageLevel = this.upgradeWeaponLevel(destroyerBulletDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									destroyerBulletLoadTimeLevel = this.upgradeWeaponLevel(destroyerBulletLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									destroyerBulletCountLevel = this.upgradeWeaponLevel(destroyerBulletCountLevel);
									break;
							}
							break;
						case ActiveWeapon.LASER:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									destroyerLaserDamageLevel = this.upgradeWeaponLevel(destroyerLaserDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									destroyerLaserLoadTimeLevel = this.upgradeWeaponLevel(destroyerLaserLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									destroyerLaserCountLevel = this.upgradeWeaponLevel(destroyerLaserCountLevel);
									break;
							}
							break;
						case ActiveWeapon.HEAT_SEEKER:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									destroyerHeatSeekerDamageLevel = this.upgradeWeaponLevel(destroyerHeatSeekerDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									destroyerHeatSeekerLoadTimeLevel = this.upgradeWeaponLevel(destroyerHeatSeekerLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									destroyerHeatSeekerCountLevel = this.upgradeWeaponLevel(destroyerHeatSeekerCountLevel);
									break;
							}
							break;
						case ActiveWeapon.SPECIAL:
							switch(upgradeType){
								case UpgradeType.WARHEAD:
									destroyerSpecialDamageLevel = this.upgradeWeaponLevel(destroyerSpecialDamageLevel);
									break;
								case UpgradeType.LOAD_TIME:
									destroyerSpecialLoadTimeLevel = this.upgradeWeaponLevel(destroyerSpecialLoadTimeLevel);
									break;
								case UpgradeType.COUNT:
									destroyerSpecialCountLevel = this.upgradeWeaponLevel(destroyerSpecialCountLevel);
									break;
							}
							break;
					}
				}
				break;
		}
		// One save at the end covers every branch, including the case where only the points
		// changed.
		save();
	}
	/// <summary>
	/// Reverses one upgrade: it refunds usedUpgradePoints, lowers one counter or tier, and then
	/// saves. The refund is whatever the caller passes and is not tied to what the upgrade cost.
	/// </summary>
	public virtual void  sellWeapon(FighterType fighterType, ActiveWeapon weapon, UpgradeType upgradeType, int usedUpgradePoints){
		// The refund is added before the fighter is matched, so an unmatched fighter still gets
		// the points back.
		upgradePoints += usedUpgradePoints;
		//VOL
		if(fighterType == FighterType.Vol105){
			// Counters drop by one with no floor. Selling LIFE at 0 gives -1, and upgradeAvailable
			// then offers no life step, since it only tests 0, 1 and 2.
			if(upgradeType == UpgradeType.LIFE){
				volLifeLevel--;
			}else if(upgradeType == UpgradeType.ENERGY){
				volEnergyLevel--;
			}else{
				switch(weapon){
					case ActiveWeapon.BULLET:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								// sellWeaponLevel stops at STANDARD, so selling a STANDARD tier
								// leaves it unchanged while the points are still refunded.
								volBulletDamageLevel = this.sellWeaponLevel(volBulletDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								volBulletLoadTimeLevel = this.sellWeaponLevel(volBulletLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								volBulletCountLevel = this.sellWeaponLevel(volBulletCountLevel);
								break;
						}
						break;
					case ActiveWeapon.LASER:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								volLaserDamageLevel = this.sellWeaponLevel(volLaserDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								volLaserLoadTimeLevel = this.sellWeaponLevel(volLaserLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								volLaserCountLevel = this.sellWeaponLevel(volLaserCountLevel);
								break;
						}
						break;
					case ActiveWeapon.HEAT_SEEKER:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								volHeatSeekerDamageLevel = this.sellWeaponLevel(volHeatSeekerDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								volHeatSeekerLoadTimeLevel = this.sellWeaponLevel(volHeatSeekerLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								volHeatSeekerCountLevel = this.sellWeaponLevel(volHeatSeekerCountLevel);
								break;
						}
						break;
					case ActiveWeapon.SPECIAL:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								volSpecialDamageLevel = this.sellWeaponLevel(volSpecialDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								volSpecialLoadTimeLevel = this.sellWeaponLevel(volSpecialLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								volSpecialCountLevel = this.sellWeaponLevel(volSpecialCountLevel);
								break;
						}
						break;
				}
			}
		}else
		//AVEX
		if(fighterType == FighterType.Avex241){
			// Avex241 part of the if/else-if chain that this method uses in place of
			// upgradeWeapon's switch. Only one fighter's branch runs per call.
			if(upgradeType == UpgradeType.LIFE){
				avexLifeLevel--;
			}else if(upgradeType == UpgradeType.ENERGY){
				avexEnergyLevel--;
			}else{
				switch(weapon){
					case ActiveWeapon.BULLET:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								avexBulletDamageLevel = this.sellWeaponLevel(avexBulletDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								avexBulletLoadTimeLevel = this.sellWeaponLevel(avexBulletLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								avexBulletCountLevel = this.sellWeaponLevel(avexBulletCountLevel);
								break;
						}
						break;
					case ActiveWeapon.LASER:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								avexLaserDamageLevel = this.sellWeaponLevel(avexLaserDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								avexLaserLoadTimeLevel = this.sellWeaponLevel(avexLaserLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								avexLaserCountLevel = this.sellWeaponLevel(avexLaserCountLevel);
								break;
						}
						break;
					case ActiveWeapon.HEAT_SEEKER:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								avexHeatSeekerDamageLevel = this.sellWeaponLevel(avexHeatSeekerDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								avexHeatSeekerLoadTimeLevel = this.sellWeaponLevel(avexHeatSeekerLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								avexHeatSeekerCountLevel = this.sellWeaponLevel(avexHeatSeekerCountLevel);
								break;
						}
						break;
					case ActiveWeapon.SPECIAL:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								avexSpecialDamageLevel = this.sellWeaponLevel(avexSpecialDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								avexSpecialLoadTimeLevel = this.sellWeaponLevel(avexSpecialLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								avexSpecialCountLevel = this.sellWeaponLevel(avexSpecialCountLevel);
								break;
						}
						break;
				}
			}
		}else
		//SIKORN
		if(fighterType == FighterType.Sikorn312){
			if(upgradeType == UpgradeType.LIFE){
				sikornLifeLevel--;
			}else if(upgradeType == UpgradeType.ENERGY){
				sikornEnergyLevel--;
			}else{
				switch(weapon){
					case ActiveWeapon.BULLET:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								sikornBulletDamageLevel = this.sellWeaponLevel(sikornBulletDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								sikornBulletLoadTimeLevel = this.sellWeaponLevel(sikornBulletLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								sikornBulletCountLevel = this.sellWeaponLevel(sikornBulletCountLevel);
								break;
						}
						break;
					case ActiveWeapon.LASER:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								sikornLaserDamageLevel = this.sellWeaponLevel(sikornLaserDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								sikornLaserLoadTimeLevel = this.sellWeaponLevel(sikornLaserLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								sikornLaserCountLevel = this.sellWeaponLevel(sikornLaserCountLevel);
								break;
						}
						break;
					case ActiveWeapon.HEAT_SEEKER:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								sikornHeatSeekerDamageLevel = this.sellWeaponLevel(sikornHeatSeekerDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								sikornHeatSeekerLoadTimeLevel = this.sellWeaponLevel(sikornHeatSeekerLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								sikornHeatSeekerCountLevel = this.sellWeaponLevel(sikornHeatSeekerCountLevel);
								break;
						}
						break;
					case ActiveWeapon.SPECIAL:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								sikornSpecialDamageLevel = this.sellWeaponLevel(sikornSpecialDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								sikornSpecialLoadTimeLevel = this.sellWeaponLevel(sikornSpecialLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								sikornSpecialCountLevel = this.sellWeaponLevel(sikornSpecialCountLevel);
								break;
						}
						break;
				}
			}
		}else
		//DESTROYER
		if(fighterType == FighterType.Destroyer401){
			if(upgradeType == UpgradeType.LIFE){
				destroyerLifeLevel--;
			}else if(upgradeType == UpgradeType.ENERGY){
				destroyerEnergyLevel--;
			}else{
				switch(weapon){
					case ActiveWeapon.BULLET:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								destroyerBulletDamageLevel = this.sellWeaponLevel(destroyerBulletDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								destroyerBulletLoadTimeLevel = this.sellWeaponLevel(destroyerBulletLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								destroyerBulletCountLevel = this.sellWeaponLevel(destroyerBulletCountLevel);
								break;
						}
						break;
					case ActiveWeapon.LASER:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								destroyerLaserDamageLevel = this.sellWeaponLevel(destroyerLaserDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								destroyerLaserLoadTimeLevel = this.sellWeaponLevel(destroyerLaserLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								destroyerLaserCountLevel = this.sellWeaponLevel(destroyerLaserCountLevel);
								break;
						}
						break;
					case ActiveWeapon.HEAT_SEEKER:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								destroyerHeatSeekerDamageLevel = this.sellWeaponLevel(destroyerHeatSeekerDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								destroyerHeatSeekerLoadTimeLevel = this.sellWeaponLevel(destroyerHeatSeekerLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								destroyerHeatSeekerCountLevel = this.sellWeaponLevel(destroyerHeatSeekerCountLevel);
								break;
						}
						break;
					case ActiveWeapon.SPECIAL:
						switch(upgradeType){
							case UpgradeType.WARHEAD:
								destroyerSpecialDamageLevel = this.sellWeaponLevel(destroyerSpecialDamageLevel);
								break;
							case UpgradeType.LOAD_TIME:
								destroyerSpecialLoadTimeLevel = this.sellWeaponLevel(destroyerSpecialLoadTimeLevel);
								break;
							case UpgradeType.COUNT:
								destroyerSpecialCountLevel = this.sellWeaponLevel(destroyerSpecialCountLevel);
								break;
						}
						break;
				}
			}
		}
		// As in upgradeWeapon, one save stores the refund together with the lowered field.
		save();
	}
	/// <summary>
	/// Spends the points and marks one fighter unlocked. The fighter's upgrade fields are left as
	/// they are, which after lockFighter or resetFields means at their starting values.
	/// </summary>
	public virtual void  unlockFighter(FighterType fighterType, int usedUpgradePoints){
		upgradePoints -= usedUpgradePoints;
		// Vol105 has no case because it has no lock state; passing it deducts the points and
		// changes nothing else.
		switch(fighterType){
			case FighterType.Avex241:
				avexState = WeaponState.UNLOCKED;
				break;
			case FighterType.Sikorn312:
				sikornState = WeaponState.UNLOCKED;
				break;
			case FighterType.Destroyer401:
				destroyerState = WeaponState.UNLOCKED;
				break;
		}
		save();
	}
	/// <summary>
	/// Refunds usedUpgradePoints and locks the fighter, wiping all its counters, tiers and weapon
	/// locks back to their starting values. Points spent on those upgrades come back only if the
	/// caller includes them in usedUpgradePoints.
	/// </summary>
	public virtual void  lockFighter(FighterType fighterType, int usedUpgradePoints){
		upgradePoints += usedUpgradePoints;
		switch(fighterType){
			case FighterType.Avex241:
				avexState = WeaponState.LOCKED;
				// Resetting here means that a fighter unlocked again later starts with counters at
				// 0 and tiers at STANDARD.
				avexLifeLevel = 0;
				avexEnergyLevel = 0;
				avexBulletLoadTimeLevel = WeaponLevel.STANDARD;
				avexBulletDamageLevel = WeaponLevel.STANDARD;
				avexBulletCountLevel = WeaponLevel.STANDARD;
				// The laser and heat seeker are locked again as well, so after a new unlockFighter
				// they have to be bought with unlockWeapon once more.
				avexLaserState = WeaponState.LOCKED;
				avexLaserLoadTimeLevel = WeaponLevel.STANDARD;
				avexLaserDamageLevel = WeaponLevel.STANDARD;
				avexLaserCountLevel = WeaponLevel.STANDARD;
				avexHeatSeekerState = WeaponState.LOCKED;
				avexHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
				avexHeatSeekerDamageLevel = WeaponLevel.STANDARD;
				avexHeatSeekerCountLevel = WeaponLevel.STANDARD;
				avexSpecialLoadTimeLevel = WeaponLevel.STANDARD;
				avexSpecialDamageLevel = WeaponLevel.STANDARD;
				avexSpecialCountLevel = WeaponLevel.STANDARD;
				break;
			case FighterType.Sikorn312:
				sikornState = WeaponState.LOCKED;
				sikornLifeLevel = 0;
				sikornEnergyLevel = 0;
				sikornBulletLoadTimeLevel = WeaponLevel.STANDARD;
				sikornBulletDamageLevel = WeaponLevel.STANDARD;
				sikornBulletCountLevel = WeaponLevel.STANDARD;
				sikornLaserState = WeaponState.LOCKED;
				sikornLaserLoadTimeLevel = WeaponLevel.STANDARD;
				sikornLaserDamageLevel = WeaponLevel.STANDARD;
				sikornLaserCountLevel = WeaponLevel.STANDARD;
				sikornHeatSeekerState = WeaponState.LOCKED;
				sikornHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
				sikornHeatSeekerDamageLevel = WeaponLevel.STANDARD;
				sikornHeatSeekerCountLevel = WeaponLevel.STANDARD;
				sikornSpecialLoadTimeLevel = WeaponLevel.STANDARD;
				sikornSpecialDamageLevel = WeaponLevel.STANDARD;
				sikornSpecialCountLevel = WeaponLevel.STANDARD;
				break;
			case FighterType.Destroyer401:
				destroyerState = WeaponState.LOCKED;
				destroyerLifeLevel = 0;
				destroyerEnergyLevel = 0;
				destroyerBulletLoadTimeLevel = WeaponLevel.STANDARD;
				destroyerBulletDamageLevel = WeaponLevel.STANDARD;
				destroyerBulletCountLevel = WeaponLevel.STANDARD;
				destroyerLaserState = WeaponState.LOCKED;
				destroyerLaserLoadTimeLevel = WeaponLevel.STANDARD;
				destroyerLaserDamageLevel = WeaponLevel.STANDARD;
				destroyerLaserCountLevel = WeaponLevel.STANDARD;
				destroyerHeatSeekerState = WeaponState.LOCKED;
				destroyerHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
				destroyerHeatSeekerDamageLevel = WeaponLevel.STANDARD;
				destroyerHeatSeekerCountLevel = WeaponLevel.STANDARD;
				destroyerSpecialLoadTimeLevel = WeaponLevel.STANDARD;
				destroyerSpecialDamageLevel = WeaponLevel.STANDARD;
				destroyerSpecialCountLevel = WeaponLevel.STANDARD;
				break;
		}
		save();
	}
	/// <summary>
	/// Spends the points and unlocks the laser or heat seeker of one fighter. BULLET and SPECIAL
	/// have no lock state and no case, so passing them only costs points.
	/// </summary>
	public virtual void  unlockWeapon(FighterType fighterType, ActiveWeapon weapon, int usedUpgradePoints){
		upgradePoints -= usedUpgradePoints;
		switch(fighterType){
			case FighterType.Vol105:
				// Unlike unlockFighter, this method has a Vol105 case, and it does not check
				// whether the fighter itself is unlocked.
				switch(weapon){
					case ActiveWeapon.LASER:
						volLaserState = WeaponState.UNLOCKED;
						break;
					case ActiveWeapon.HEAT_SEEKER:
						volHeatSeekerState = WeaponState.UNLOCKED;
						break;
				}
				break;
			case FighterType.Avex241:
				switch(weapon){
					case ActiveWeapon.LASER:
						avexLaserState = WeaponState.UNLOCKED;
						break;
					case ActiveWeapon.HEAT_SEEKER:
						avexHeatSeekerState = WeaponState.UNLOCKED;
						break;
				}
				break;
			case FighterType.Sikorn312:
				switch(weapon){
					case ActiveWeapon.LASER:
						sikornLaserState = WeaponState.UNLOCKED;
						break;
					case ActiveWeapon.HEAT_SEEKER:
						sikornHeatSeekerState = WeaponState.UNLOCKED;
						break;
				}
				break;
			case FighterType.Destroyer401:
				switch(weapon){
					case ActiveWeapon.LASER:
						destroyerLaserState = WeaponState.UNLOCKED;
						break;
					case ActiveWeapon.HEAT_SEEKER:
						destroyerHeatSeekerState = WeaponState.UNLOCKED;
						break;
				}
				break;
		}
		save();
	}
	/// <summary>
	/// Refunds the points, locks one laser or heat seeker, and puts its three tiers back to
	/// STANDARD. As with lockFighter, points spent on those tiers come back only through
	/// usedUpgradePoints.
	/// </summary>
	public virtual void  lockWeapon(FighterType fighterType, ActiveWeapon weapon, int usedUpgradePoints){
		upgradePoints += usedUpgradePoints;
		switch(fighterType){
			case FighterType.Vol105:
				switch(weapon){
					case ActiveWeapon.LASER:
						volLaserState = WeaponState.LOCKED;
						// The tiers are reset along with the state, so a later unlockWeapon starts
						// the weapon at STANDARD.
						volLaserLoadTimeLevel = WeaponLevel.STANDARD;
						volLaserDamageLevel = WeaponLevel.STANDARD;
						volLaserCountLevel = WeaponLevel.STANDARD;
						break;
					case ActiveWeapon.HEAT_SEEKER:
						volHeatSeekerState = WeaponState.LOCKED;
						volHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
						volHeatSeekerDamageLevel = WeaponLevel.STANDARD;
						volHeatSeekerCountLevel = WeaponLevel.STANDARD;
						break;
				}
				break;
			case FighterType.Avex241:
				switch(weapon){
					case ActiveWeapon.LASER:
						avexLaserState = WeaponState.LOCKED;
						avexLaserLoadTimeLevel = WeaponLevel.STANDARD;
						avexLaserDamageLevel = WeaponLevel.STANDARD;
						avexLaserCountLevel = WeaponLevel.STANDARD;
						break;
					case ActiveWeapon.HEAT_SEEKER:
						avexHeatSeekerState = WeaponState.LOCKED;
						avexHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
						avexHeatSeekerDamageLevel = WeaponLevel.STANDARD;
						avexHeatSeekerCountLevel = WeaponLevel.STANDARD;
						break;
				}
				break;
			case FighterType.Sikorn312:
				switch(weapon){
					case ActiveWeapon.LASER:
						sikornLaserState = WeaponState.LOCKED;
						sikornLaserLoadTimeLevel = WeaponLevel.STANDARD;
						sikornLaserDamageLevel = WeaponLevel.STANDARD;
						sikornLaserCountLevel = WeaponLevel.STANDARD;
						break;
					case ActiveWeapon.HEAT_SEEKER:
						sikornHeatSeekerState = WeaponState.LOCKED;
						sikornHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
						sikornHeatSeekerDamageLevel = WeaponLevel.STANDARD;
						sikornHeatSeekerCountLevel = WeaponLevel.STANDARD;
						break;
				}
				break;
			case FighterType.Destroyer401:
				switch(weapon){
					case ActiveWeapon.LASER:
						destroyerLaserState = WeaponState.LOCKED;
						destroyerLaserLoadTimeLevel = WeaponLevel.STANDARD;
						destroyerLaserDamageLevel = WeaponLevel.STANDARD;
						destroyerLaserCountLevel = WeaponLevel.STANDARD;
						break;
					case ActiveWeapon.HEAT_SEEKER:
						destroyerHeatSeekerState = WeaponState.LOCKED;
						destroyerHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
						destroyerHeatSeekerDamageLevel = WeaponLevel.STANDARD;
						destroyerHeatSeekerCountLevel = WeaponLevel.STANDARD;
						break;
				}
				break;
		}
		save();
	}
	/// <summary>
	/// Applies a finished level's result. It credits any improvement over the previous best,
	/// records the new best, and advances world and wave when the level played was the current
	/// frontier. The two parts run independently, and the profile is then saved once.
	/// </summary>
	public virtual void  update(LevelData levelData){
		// Only an improvement counts, and the comparison uses levelData.previousBestUpgradePoints
		// rather than the arrays here. Example: a previous best of 30 and a new result of 45 add
		// 15 points and store 45; a new result of 20 adds nothing and leaves the stored best
		// alone.
		if(levelData.levelUpgradePoints > levelData.previousBestUpgradePoints){
			upgradePoints += levelData.levelUpgradePoints - levelData.previousBestUpgradePoints;
			// levelData.world is 1-based, like getNumberOfLevels. A world outside 1 to 4 still
			// gets the points credited above, but no best is stored.
			switch(levelData.world){
				case 1:
					// levelData.level is 1-based, so level 1 goes into slot 0. Level 0, or one
					// above the world's count, throws IndexOutOfRangeException after upgradePoints
					// has already been raised and before save runs.
					world0UpgradePoints[levelData.level - 1] = levelData.levelUpgradePoints;
					break;
				case 2:
					world1UpgradePoints[levelData.level - 1] = levelData.levelUpgradePoints;
					break;
				case 3:
					world2UpgradePoints[levelData.level - 1] = levelData.levelUpgradePoints;
					break;
				case 4:
					world3UpgradePoints[levelData.level - 1] = levelData.levelUpgradePoints;
					break;
			}
		}
		// Replaying an earlier level, or a level in another world, leaves progress as it is; only
		// the level matching both world and wave moves it on.
		if(world == levelData.world && wave == levelData.level){
			wave++;
			// This case means the wave is past the last level of the world. Example: finishing
			// world 1, wave 20 gives wave 21, which exceeds 20, so a full run moves to world 2,
			// wave 1.
			if(wave > getNumberOfLevels(world)){
				// A lite run never leaves the world; the wave is set to W0_NUMBER_OF_LEVELS, which
				// is 20, whichever world it is in.
				if(levelData.lite){
					wave = W0_NUMBER_OF_LEVELS;
				}else{
					// Worlds 1 to 3 lead to the next world, starting at wave 1.
					if(world < 4){
						world++;
						wave = 1;
					}else{
						// In world 4 the wave is held at its level count. Finishing wave 10 gives
						// 11, which is set back to 10, so the last level stays the frontier.
						wave = getNumberOfLevels(world);
					}
				}
			}
		}
		save();
	}
	/// <summary>
	/// Reads the stored best for a 1-based world and level, the same numbering update writes with.
	/// For world 2, level 5 it returns world1UpgradePoints[4].
	/// </summary>
	public virtual int  getLevelBestUpgradePoints(int world, int level){
		// The level is turned into an array index in place. For worlds 1 to 4, level 0 or a level
		// above the world's count throws IndexOutOfRangeException.
		level--;
		switch(world){
			case 1:
				return world0UpgradePoints[level];
			case 2:
				return world1UpgradePoints[level];
			case 3:
				return world2UpgradePoints[level];
			case 4:
				return world3UpgradePoints[level];
		}
		// Worlds outside 1 to 4 read as 0, which looks the same as a level never scored.
		return 0;
	}
	/// <summary>
	/// Moves one step up: STANDARD to UPGRADE_1, and UPGRADE_1 to UPGRADE_2. UPGRADE_2, and any
	/// value without a case, gives UPGRADE_2, so repeated upgrades stop at the top tier.
	/// </summary>
	private WeaponLevel  upgradeWeaponLevel(WeaponLevel weaponLevel){
		switch(weaponLevel){
			case WeaponLevel.STANDARD:
				return WeaponLevel.UPGRADE_1;
			case WeaponLevel.UPGRADE_1:
				return WeaponLevel.UPGRADE_2;
		}
		return WeaponLevel.UPGRADE_2;
	}
	/// <summary>
	/// Moves one step down: UPGRADE_2 to UPGRADE_1, and UPGRADE_1 to STANDARD. STANDARD, and any
	/// value without a case, gives STANDARD, so repeated sales stop at the bottom.
	/// </summary>
	private WeaponLevel  sellWeaponLevel(WeaponLevel weaponLevel){
		switch(weaponLevel){
			case WeaponLevel.UPGRADE_1:
				return WeaponLevel.STANDARD;
			case WeaponLevel.UPGRADE_2:
				return WeaponLevel.UPGRADE_1;
		}
		return WeaponLevel.STANDARD;
	}
	/// <summary>
	/// Sets every persisted field back to its starting value without saving. The constructor uses
	/// it on a new instance, and reset saves right after calling it. index and hideParticles are
	/// not touched.
	/// </summary>
	private void  resetFields(){
		// These three values match the defaults load passes to PlayerPrefs.GetInt, so a profile
		// that was never saved loads the same as a freshly reset one.
		this.upgradePoints = 100;
		this.world = 1;
		this.wave = 1;
		this.score = 0;
		// Walks worlds 1 to 4 bounded by getNumberOfLevels, the same loop save, load and clone
		// use, so each slot from 0 to the count minus one is cleared.
		for(int i = 1; i <= 4; i++){
			for(int j = 0; j < ProfileData.getNumberOfLevels(i); j++){
				switch(i){
					case 1:
						world0UpgradePoints[j] = 0;
						break;
					case 2:
						world1UpgradePoints[j] = 0;
						break;
					case 3:
						world2UpgradePoints[j] = 0;
						break;
					case 4:
						world3UpgradePoints[j] = 0;
						break;
				}
			}
		}
		// Only Avex241, Sikorn312 and Destroyer401 start locked. Vol105 has no lock state; its
		// tiers start at STANDARD, with its laser and heat seeker locked.
		avexState = WeaponState.LOCKED;
		sikornState = WeaponState.LOCKED;
		destroyerState = WeaponState.LOCKED;
		volLifeLevel = 0;
		volEnergyLevel = 0;
		volBulletLoadTimeLevel = WeaponLevel.STANDARD;
		volBulletDamageLevel = WeaponLevel.STANDARD;
		volBulletCountLevel = WeaponLevel.STANDARD;
		volLaserState = WeaponState.LOCKED;
		volLaserLoadTimeLevel = WeaponLevel.STANDARD;
		volLaserDamageLevel = WeaponLevel.STANDARD;
		volLaserCountLevel = WeaponLevel.STANDARD;
		volHeatSeekerState = WeaponState.LOCKED;
		volHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
		volHeatSeekerDamageLevel = WeaponLevel.STANDARD;
		volHeatSeekerCountLevel = WeaponLevel.STANDARD;
		volSpecialLoadTimeLevel = WeaponLevel.STANDARD;
		volSpecialDamageLevel = WeaponLevel.STANDARD;
		volSpecialCountLevel = WeaponLevel.STANDARD;
		avexLifeLevel = 0;
		avexEnergyLevel = 0;
		avexBulletLoadTimeLevel = WeaponLevel.STANDARD;
		avexBulletDamageLevel = WeaponLevel.STANDARD;
		avexBulletCountLevel = WeaponLevel.STANDARD;
		avexLaserState = WeaponState.LOCKED;
		avexLaserLoadTimeLevel = WeaponLevel.STANDARD;
		avexLaserDamageLevel = WeaponLevel.STANDARD;
		avexLaserCountLevel = WeaponLevel.STANDARD;
		avexHeatSeekerState = WeaponState.LOCKED;
		avexHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
		avexHeatSeekerDamageLevel = WeaponLevel.STANDARD;
		avexHeatSeekerCountLevel = WeaponLevel.STANDARD;
		avexSpecialLoadTimeLevel = WeaponLevel.STANDARD;
		avexSpecialDamageLevel = WeaponLevel.STANDARD;
		avexSpecialCountLevel = WeaponLevel.STANDARD;
		sikornLifeLevel = 0;
		sikornEnergyLevel = 0;
		sikornBulletLoadTimeLevel = WeaponLevel.STANDARD;
		sikornBulletDamageLevel = WeaponLevel.STANDARD;
		sikornBulletCountLevel = WeaponLevel.STANDARD;
		sikornLaserState = WeaponState.LOCKED;
		sikornLaserLoadTimeLevel = WeaponLevel.STANDARD;
		sikornLaserDamageLevel = WeaponLevel.STANDARD;
		sikornLaserCountLevel = WeaponLevel.STANDARD;
		sikornHeatSeekerState = WeaponState.LOCKED;
		sikornHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
		sikornHeatSeekerDamageLevel = WeaponLevel.STANDARD;
		sikornHeatSeekerCountLevel = WeaponLevel.STANDARD;
		sikornSpecialLoadTimeLevel = WeaponLevel.STANDARD;
		sikornSpecialDamageLevel = WeaponLevel.STANDARD;
		sikornSpecialCountLevel = WeaponLevel.STANDARD;
		destroyerLifeLevel = 0;
		destroyerEnergyLevel = 0;
		destroyerBulletLoadTimeLevel = WeaponLevel.STANDARD;
		destroyerBulletDamageLevel = WeaponLevel.STANDARD;
		destroyerBulletCountLevel = WeaponLevel.STANDARD;
		destroyerLaserState = WeaponState.LOCKED;
		destroyerLaserLoadTimeLevel = WeaponLevel.STANDARD;
		destroyerLaserDamageLevel = WeaponLevel.STANDARD;
		destroyerLaserCountLevel = WeaponLevel.STANDARD;
		destroyerHeatSeekerState = WeaponState.LOCKED;
		destroyerHeatSeekerLoadTimeLevel = WeaponLevel.STANDARD;
		destroyerHeatSeekerDamageLevel = WeaponLevel.STANDARD;
		destroyerHeatSeekerCountLevel = WeaponLevel.STANDARD;
		destroyerSpecialLoadTimeLevel = WeaponLevel.STANDARD;
		destroyerSpecialDamageLevel = WeaponLevel.STANDARD;
		destroyerSpecialCountLevel = WeaponLevel.STANDARD;
	}
	/// <summary>
	/// Writes every persisted field of this profile to PlayerPrefs and then flushes. Enum fields go
	/// through weaponStateToIndex or weaponLevelToIndex; counters and progress are written as they
	/// are. switchShowParticles, reset, update and the upgrade, sell, lock and unlock methods all
	/// end here, so a change they make is stored once they return.
	/// </summary>
	public virtual void  save(){
		// "_" followed by the profile index keeps several profiles apart in the same prefs store.
		var profileIndex = UNDER_SCORE + this.index;
		// index itself is not stored; it only appears inside each key. These first keys hold
		// points, progress, score and the particle flag.
		PlayerPrefs.SetInt(PROFILE_UPGRADE_POINTS + profileIndex, this.upgradePoints);
		PlayerPrefs.SetInt(PROFILE_WORLD + profileIndex, this.world);
		PlayerPrefs.SetInt(PROFILE_WAVE + profileIndex, this.wave);
		PlayerPrefs.SetInt(PROFILE_SCORE + profileIndex, this.score);
		PlayerPrefs.SetInt(PROFILE_HIDE_PARTICLES + profileIndex, this.hideParticles);
		
		// worldNumber is 1-based, but the key uses the 0-based array suffix. World
		// 1 level index 4 on profile 0 is stored as "P_W_L_UP_0_0_4". load has to build exactly
		// the same key.
		for (var worldNumber = 1; worldNumber <= 4; worldNumber++){
			// The loop bound comes from getNumberOfLevels, so the number of keys per world follows
			// the W*_NUMBER_OF_LEVELS constants. Shrinking one leaves its old higher-numbered keys
			// in the store, unread.
			for (var i = 0; i < ProfileData.getNumberOfLevels(worldNumber); i++){
				switch(worldNumber){
					case 1:
						PlayerPrefs.SetInt(PROFILE_WORLD_LEVEL_UPGRADE_POINTS + profileIndex + UNDER_SCORE + WORLD_0 + UNDER_SCORE + i, world0UpgradePoints[i]);
						break;
					case 2:
						PlayerPrefs.SetInt(PROFILE_WORLD_LEVEL_UPGRADE_POINTS + profileIndex + UNDER_SCORE + WORLD_1 + UNDER_SCORE + i, world1UpgradePoints[i]);
						break;
					case 3:
						PlayerPrefs.SetInt(PROFILE_WORLD_LEVEL_UPGRADE_POINTS + profileIndex + UNDER_SCORE + WORLD_2 + UNDER_SCORE + i, world2UpgradePoints[i]);
						break;
					case 4:
						PlayerPrefs.SetInt(PROFILE_WORLD_LEVEL_UPGRADE_POINTS + profileIndex + UNDER_SCORE + WORLD_3 + UNDER_SCORE + i, world3UpgradePoints[i]);
						break;
				}
			}
		}
		
		// Fighter states are stored as 0 or 1 through weaponStateToIndex, so the stored numbers
		// stay fixed even if the WeaponState enum is reordered.
		PlayerPrefs.SetInt(PROFILE_AVEX_STATE + profileIndex, weaponStateToIndex(this.avexState));
		PlayerPrefs.SetInt(PROFILE_SIKORN_STATE + profileIndex, weaponStateToIndex(this.sikornState));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_STATE + profileIndex, weaponStateToIndex(this.destroyerState));
		
		// Life and energy counters are stored raw, so a negative value left by sellWeapon is
		// stored and loaded back as it is.
		PlayerPrefs.SetInt(PROFILE_VOL_LIFE_LEVEL + profileIndex, this.volLifeLevel);
		PlayerPrefs.SetInt(PROFILE_VOL_ENERGY_LEVEL + profileIndex, this.volEnergyLevel);
		// Tiers are stored as 0, 1 or 2 through weaponLevelToIndex.
		PlayerPrefs.SetInt(PROFILE_VOL_BULLET_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.volBulletLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_BULLET_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.volBulletDamageLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_BULLET_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.volBulletCountLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_LASER_STATE + profileIndex, weaponStateToIndex(this.volLaserState));
		PlayerPrefs.SetInt(PROFILE_VOL_LASER_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.volLaserLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_LASER_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.volLaserDamageLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_LASER_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.volLaserCountLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_HS_STATE + profileIndex, weaponStateToIndex(this.volHeatSeekerState));
		PlayerPrefs.SetInt(PROFILE_VOL_HS_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.volHeatSeekerLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_HS_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.volHeatSeekerDamageLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_HS_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.volHeatSeekerCountLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_SP_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.volSpecialLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_SP_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.volSpecialDamageLevel));
		PlayerPrefs.SetInt(PROFILE_VOL_SP_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.volSpecialCountLevel));
		
		// The same 16 keys are written for Avex241, Sikorn312 and Destroyer401, in the order load
		// reads them back.
		PlayerPrefs.SetInt(PROFILE_AVEX_LIFE_LEVEL + profileIndex, this.avexLifeLevel);
		PlayerPrefs.SetInt(PROFILE_AVEX_ENERGY_LEVEL + profileIndex, this.avexEnergyLevel);
		PlayerPrefs.SetInt(PROFILE_AVEX_BULLET_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.avexBulletLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_BULLET_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.avexBulletDamageLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_BULLET_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.avexBulletCountLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_LASER_STATE + profileIndex, weaponStateToIndex(this.avexLaserState));
		PlayerPrefs.SetInt(PROFILE_AVEX_LASER_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.avexLaserLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_LASER_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.avexLaserDamageLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_LASER_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.avexLaserCountLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_HS_STATE + profileIndex, weaponStateToIndex(this.avexHeatSeekerState));
		PlayerPrefs.SetInt(PROFILE_AVEX_HS_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.avexHeatSeekerLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_HS_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.avexHeatSeekerDamageLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_HS_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.avexHeatSeekerCountLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_SP_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.avexSpecialLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_SP_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.avexSpecialDamageLevel));
		PlayerPrefs.SetInt(PROFILE_AVEX_SP_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.avexSpecialCountLevel));
		
		PlayerPrefs.SetInt(PROFILE_SIKORN_LIFE_LEVEL + profileIndex, this.sikornLifeLevel);
		PlayerPrefs.SetInt(PROFILE_SIKORN_ENERGY_LEVEL + profileIndex, this.sikornEnergyLevel);
		PlayerPrefs.SetInt(PROFILE_SIKORN_BULLET_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.sikornBulletLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_BULLET_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.sikornBulletDamageLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_BULLET_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.sikornBulletCountLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_LASER_STATE + profileIndex, weaponStateToIndex(this.sikornLaserState));
		PlayerPrefs.SetInt(PROFILE_SIKORN_LASER_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.sikornLaserLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_LASER_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.sikornLaserDamageLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_LASER_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.sikornLaserCountLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_HS_STATE + profileIndex, weaponStateToIndex(this.sikornHeatSeekerState));
		PlayerPrefs.SetInt(PROFILE_SIKORN_HS_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.sikornHeatSeekerLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_HS_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.sikornHeatSeekerDamageLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_HS_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.sikornHeatSeekerCountLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_SP_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.sikornSpecialLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_SP_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.sikornSpecialDamageLevel));
		PlayerPrefs.SetInt(PROFILE_SIKORN_SP_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.sikornSpecialCountLevel));
		
		PlayerPrefs.SetInt(PROFILE_DESTROYER_LIFE_LEVEL + profileIndex, this.destroyerLifeLevel);
		PlayerPrefs.SetInt(PROFILE_DESTROYER_ENERGY_LEVEL + profileIndex, this.destroyerEnergyLevel);
		PlayerPrefs.SetInt(PROFILE_DESTROYER_BULLET_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerBulletLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_BULLET_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerBulletDamageLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_BULLET_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerBulletCountLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_LASER_STATE + profileIndex, weaponStateToIndex(this.destroyerLaserState));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_LASER_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerLaserLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_LASER_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerLaserDamageLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_LASER_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerLaserCountLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_HS_STATE + profileIndex, weaponStateToIndex(this.destroyerHeatSeekerState));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_HS_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerHeatSeekerLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_HS_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerHeatSeekerDamageLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_HS_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerHeatSeekerCountLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_SP_LOAD_TIME_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerSpecialLoadTimeLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_SP_DAMAGE_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerSpecialDamageLevel));
		PlayerPrefs.SetInt(PROFILE_DESTROYER_SP_COUNT_LEVEL + profileIndex, weaponLevelToIndex(this.destroyerSpecialCountLevel));
		
		// PlayerPrefs.Save writes all the SetInt calls above to disk at once, rather than leaving
		// them until the application quits.
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Replaces every persisted field with what is stored under this index. Missing keys fall back
	/// to resetFields' starting values, so loading an index that was never saved gives a fresh
	/// profile. The arrays are filled in place, so a reference taken earlier from
	/// getWorldUpgradePoints sees the loaded values. Nothing is written back.
	/// </summary>
	public virtual void  load(){
		// The key must be built exactly as in save, and index must be set before the call, since a
		// different index reads a different profile's keys.
		var profileIndex = UNDER_SCORE + this.index;
		// Only points, world and wave have explicit defaults; 100, 1 and 1 are the same values
		// resetFields uses.
		this.upgradePoints = PlayerPrefs.GetInt(PROFILE_UPGRADE_POINTS + profileIndex, 100);
		this.world = PlayerPrefs.GetInt(PROFILE_WORLD + profileIndex, 1);
		this.wave = PlayerPrefs.GetInt(PROFILE_WAVE + profileIndex, 1);
		// Score and the particle flag read as 0 when the key is missing, because GetInt without a
		// default returns 0.
		this.score = PlayerPrefs.GetInt(PROFILE_SCORE + profileIndex);
		this.hideParticles = PlayerPrefs.GetInt(PROFILE_HIDE_PARTICLES + profileIndex);
		for (var worldNumber = 1; worldNumber <= 4; worldNumber++){
			for (var i = 0; i < ProfileData.getNumberOfLevels(worldNumber); i++){
				switch(worldNumber){
					case 1:
						// A missing level key reads as 0, meaning no best recorded yet.
						world0UpgradePoints[i] = PlayerPrefs.GetInt(PROFILE_WORLD_LEVEL_UPGRADE_POINTS + profileIndex + UNDER_SCORE + WORLD_0 + UNDER_SCORE + i);
						break;
					case 2:
						world1UpgradePoints[i] = PlayerPrefs.GetInt(PROFILE_WORLD_LEVEL_UPGRADE_POINTS + profileIndex + UNDER_SCORE + WORLD_1 + UNDER_SCORE + i);
						break;
					case 3:
						world2UpgradePoints[i] = PlayerPrefs.GetInt(PROFILE_WORLD_LEVEL_UPGRADE_POINTS + profileIndex + UNDER_SCORE + WORLD_2 + UNDER_SCORE + i);
						break;
					case 4:
						world3UpgradePoints[i] = PlayerPrefs.GetInt(PROFILE_WORLD_LEVEL_UPGRADE_POINTS + profileIndex + UNDER_SCORE + WORLD_3 + UNDER_SCORE + i);
						break;
				}
			}
		}

		// Unknown or missing numbers map to LOCKED through indexToWeaponState.
		avexState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_AVEX_STATE + profileIndex));
		sikornState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_SIKORN_STATE + profileIndex));
		destroyerState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_DESTROYER_STATE + profileIndex));
		
		// Counters are read raw and not range-checked, so whatever save wrote comes back.
		volLifeLevel = PlayerPrefs.GetInt(PROFILE_VOL_LIFE_LEVEL + profileIndex);
		volEnergyLevel = PlayerPrefs.GetInt(PROFILE_VOL_ENERGY_LEVEL + profileIndex);
		// A stored tier out of range, such as 5, falls back to STANDARD through
		// indexToWeaponLevel.
		volBulletLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_BULLET_LOAD_TIME_LEVEL + profileIndex));
		volBulletDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_BULLET_DAMAGE_LEVEL + profileIndex));
		volBulletCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_BULLET_COUNT_LEVEL + profileIndex));
		volLaserState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_VOL_LASER_STATE + profileIndex));
		volLaserLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_LASER_LOAD_TIME_LEVEL + profileIndex));
		volLaserDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_LASER_DAMAGE_LEVEL + profileIndex));
		volLaserCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_LASER_COUNT_LEVEL + profileIndex));
		volHeatSeekerState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_VOL_HS_STATE + profileIndex));
		volHeatSeekerLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_HS_LOAD_TIME_LEVEL + profileIndex));
		volHeatSeekerDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_HS_DAMAGE_LEVEL + profileIndex));
		volHeatSeekerCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_HS_COUNT_LEVEL + profileIndex));
		volSpecialLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_SP_LOAD_TIME_LEVEL + profileIndex));
		volSpecialDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_SP_DAMAGE_LEVEL + profileIndex));
		volSpecialCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_VOL_SP_COUNT_LEVEL + profileIndex));
		
		avexLifeLevel = PlayerPrefs.GetInt(PROFILE_AVEX_LIFE_LEVEL + profileIndex);
		avexEnergyLevel = PlayerPrefs.GetInt(PROFILE_AVEX_ENERGY_LEVEL + profileIndex);
		avexBulletLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_BULLET_LOAD_TIME_LEVEL + profileIndex));
		avexBulletDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_BULLET_DAMAGE_LEVEL + profileIndex));
		avexBulletCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_BULLET_COUNT_LEVEL + profileIndex));
		avexLaserState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_AVEX_LASER_STATE + profileIndex));
		avexLaserLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_LASER_LOAD_TIME_LEVEL + profileIndex));
		avexLaserDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_LASER_DAMAGE_LEVEL + profileIndex));
		avexLaserCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_LASER_COUNT_LEVEL + profileIndex));
		avexHeatSeekerState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_AVEX_HS_STATE + profileIndex));
		avexHeatSeekerLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_HS_LOAD_TIME_LEVEL + profileIndex));
		avexHeatSeekerDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_HS_DAMAGE_LEVEL + profileIndex));
		avexHeatSeekerCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_HS_COUNT_LEVEL + profileIndex));
		avexSpecialLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_SP_LOAD_TIME_LEVEL + profileIndex));
		avexSpecialDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_SP_DAMAGE_LEVEL + profileIndex));
		avexSpecialCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_AVEX_SP_COUNT_LEVEL + profileIndex));
		
		sikornLifeLevel = PlayerPrefs.GetInt(PROFILE_SIKORN_LIFE_LEVEL + profileIndex);
		sikornEnergyLevel = PlayerPrefs.GetInt(PROFILE_SIKORN_ENERGY_LEVEL + profileIndex);
		sikornBulletLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_BULLET_LOAD_TIME_LEVEL + profileIndex));
		sikornBulletDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_BULLET_DAMAGE_LEVEL + profileIndex));
		sikornBulletCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_BULLET_COUNT_LEVEL + profileIndex));
		sikornLaserState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_SIKORN_LASER_STATE + profileIndex));
		sikornLaserLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_LASER_LOAD_TIME_LEVEL + profileIndex));
		sikornLaserDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_LASER_DAMAGE_LEVEL + profileIndex));
		sikornLaserCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_LASER_COUNT_LEVEL + profileIndex));
		sikornHeatSeekerState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_SIKORN_HS_STATE + profileIndex));
		sikornHeatSeekerLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_HS_LOAD_TIME_LEVEL + profileIndex));
		sikornHeatSeekerDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_HS_DAMAGE_LEVEL + profileIndex));
		sikornHeatSeekerCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_HS_COUNT_LEVEL + profileIndex));
		sikornSpecialLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_SP_LOAD_TIME_LEVEL + profileIndex));
		sikornSpecialDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_SP_DAMAGE_LEVEL + profileIndex));
		sikornSpecialCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_SIKORN_SP_COUNT_LEVEL + profileIndex));
		
		destroyerLifeLevel = PlayerPrefs.GetInt(PROFILE_DESTROYER_LIFE_LEVEL + profileIndex);
		destroyerEnergyLevel = PlayerPrefs.GetInt(PROFILE_DESTROYER_ENERGY_LEVEL + profileIndex);
		destroyerBulletLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_BULLET_LOAD_TIME_LEVEL + profileIndex));
		destroyerBulletDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_BULLET_DAMAGE_LEVEL + profileIndex));
		destroyerBulletCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_BULLET_COUNT_LEVEL + profileIndex));
		destroyerLaserState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_DESTROYER_LASER_STATE + profileIndex));
		destroyerLaserLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_LASER_LOAD_TIME_LEVEL + profileIndex));
		destroyerLaserDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_LASER_DAMAGE_LEVEL + profileIndex));
		destroyerLaserCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_LASER_COUNT_LEVEL + profileIndex));
		destroyerHeatSeekerState = indexToWeaponState(PlayerPrefs.GetInt(PROFILE_DESTROYER_HS_STATE + profileIndex));
		destroyerHeatSeekerLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_HS_LOAD_TIME_LEVEL + profileIndex));
		destroyerHeatSeekerDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_HS_DAMAGE_LEVEL + profileIndex));
		destroyerHeatSeekerCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_HS_COUNT_LEVEL + profileIndex));
		destroyerSpecialLoadTimeLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_SP_LOAD_TIME_LEVEL + profileIndex));
		destroyerSpecialDamageLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_SP_DAMAGE_LEVEL + profileIndex));
		destroyerSpecialCountLevel = indexToWeaponLevel(PlayerPrefs.GetInt(PROFILE_DESTROYER_SP_COUNT_LEVEL + profileIndex));
	}
	/// <summary>
	/// Returns a separate copy. A new instance is built, which runs resetFields, and then every
	/// persisted field is copied over; the best-points arrays are copied element by element, so the
	/// copy owns its own arrays.
	/// </summary>
	public virtual ProfileData  clone(){
		var profileData = new ProfileData();
		// index is copied too, so calling save on the copy, directly or through any of its upgrade
		// or lock methods, writes over the original's stored keys.
		profileData.index = this.index;
		profileData.upgradePoints = this.upgradePoints;
		profileData.world = this.world;
		profileData.wave = this.wave;
		profileData.score = this.score;
		profileData.hideParticles = this.hideParticles;
		// Copies slots 0 to the count minus one for each world. That covers each whole array,
		// because the constructor sized the new arrays with the same counts.
		for (var worldNumber = 1; worldNumber <= 4; worldNumber++){
			for (var i = 0; i < ProfileData.getNumberOfLevels(worldNumber); i++){
				switch(worldNumber){
					case 1:
						profileData.world0UpgradePoints[i] = this.world0UpgradePoints[i];
						break;
					case 2:
						profileData.world1UpgradePoints[i] = this.world1UpgradePoints[i];
						break;
					case 3:
						profileData.world2UpgradePoints[i] = this.world2UpgradePoints[i];
						break;
					case 4:
						profileData.world3UpgradePoints[i] = this.world3UpgradePoints[i];
						break;
				}
			}
		}
		// Enum fields are value types, so plain assignment gives the copy its own values.
		profileData.avexState = this.avexState;
		profileData.sikornState = this.sikornState;
		profileData.destroyerState = this.destroyerState;
		profileData.volLifeLevel = this.volLifeLevel;
		profileData.volEnergyLevel = this.volEnergyLevel;
		profileData.volBulletLoadTimeLevel = this.volBulletLoadTimeLevel;
		profileData.volBulletDamageLevel = this.volBulletDamageLevel;
		profileData.volBulletCountLevel = this.volBulletCountLevel;
		profileData.volLaserState = this.volLaserState;
		profileData.volLaserLoadTimeLevel = this.volLaserLoadTimeLevel;
		profileData.volLaserDamageLevel = this.volLaserDamageLevel;
		profileData.volLaserCountLevel = this.volLaserCountLevel;
		profileData.volHeatSeekerState = this.volHeatSeekerState;
		profileData.volHeatSeekerLoadTimeLevel = this.volHeatSeekerLoadTimeLevel;
		profileData.volHeatSeekerDamageLevel = this.volHeatSeekerDamageLevel;
		profileData.volHeatSeekerCountLevel = this.volHeatSeekerCountLevel;
		profileData.volSpecialLoadTimeLevel = this.volSpecialLoadTimeLevel;
		profileData.volSpecialDamageLevel = this.volSpecialDamageLevel;
		profileData.volSpecialCountLevel = this.volSpecialCountLevel;
		profileData.avexLifeLevel = this.avexLifeLevel;
		profileData.avexEnergyLevel = this.avexEnergyLevel;
		profileData.avexBulletLoadTimeLevel = this.avexBulletLoadTimeLevel;
		profileData.avexBulletDamageLevel = this.avexBulletDamageLevel;
		profileData.avexBulletCountLevel = this.avexBulletCountLevel;
		profileData.avexLaserState = this.avexLaserState;
		profileData.avexLaserLoadTimeLevel = this.avexLaserLoadTimeLevel;
		profileData.avexLaserDamageLevel = this.avexLaserDamageLevel;
		profileData.avexLaserCountLevel = this.avexLaserCountLevel;
		profileData.avexHeatSeekerState = this.avexHeatSeekerState;
		profileData.avexHeatSeekerLoadTimeLevel = this.avexHeatSeekerLoadTimeLevel;
		profileData.avexHeatSeekerDamageLevel = this.avexHeatSeekerDamageLevel;
		profileData.avexHeatSeekerCountLevel = this.avexHeatSeekerCountLevel;
		profileData.avexSpecialLoadTimeLevel = this.avexSpecialLoadTimeLevel;
		profileData.avexSpecialDamageLevel = this.avexSpecialDamageLevel;
		profileData.avexSpecialCountLevel = this.avexSpecialCountLevel;
		profileData.destroyerLifeLevel = this.destroyerLifeLevel;
		profileData.destroyerEnergyLevel = this.destroyerEnergyLevel;
		profileData.destroyerBulletLoadTimeLevel = this.destroyerBulletLoadTimeLevel;
		profileData.destroyerBulletDamageLevel = this.destroyerBulletDamageLevel;
		profileData.destroyerBulletCountLevel = this.destroyerBulletCountLevel;
		profileData.destroyerLaserState = this.destroyerLaserState;
		profileData.destroyerLaserLoadTimeLevel = this.destroyerLaserLoadTimeLevel;
		profileData.destroyerLaserDamageLevel = this.destroyerLaserDamageLevel;
		profileData.destroyerLaserCountLevel = this.destroyerLaserCountLevel;
		profileData.destroyerHeatSeekerState = this.destroyerHeatSeekerState;
		profileData.destroyerHeatSeekerLoadTimeLevel = this.destroyerHeatSeekerLoadTimeLevel;
		profileData.destroyerHeatSeekerDamageLevel = this.destroyerHeatSeekerDamageLevel;
		profileData.destroyerHeatSeekerCountLevel = this.destroyerHeatSeekerCountLevel;
		profileData.destroyerSpecialLoadTimeLevel = this.destroyerSpecialLoadTimeLevel;
		profileData.destroyerSpecialDamageLevel = this.destroyerSpecialDamageLevel;
		profileData.destroyerSpecialCountLevel = this.destroyerSpecialCountLevel;
		profileData.sikornLifeLevel = this.sikornLifeLevel;
		profileData.sikornEnergyLevel = this.sikornEnergyLevel;
		profileData.sikornBulletLoadTimeLevel = this.sikornBulletLoadTimeLevel;
		profileData.sikornBulletDamageLevel = this.sikornBulletDamageLevel;
		profileData.sikornBulletCountLevel = this.sikornBulletCountLevel;
		profileData.sikornLaserState = this.sikornLaserState;
		profileData.sikornLaserLoadTimeLevel = this.sikornLaserLoadTimeLevel;
		profileData.sikornLaserDamageLevel = this.sikornLaserDamageLevel;
		profileData.sikornLaserCountLevel = this.sikornLaserCountLevel;
		profileData.sikornHeatSeekerState = this.sikornHeatSeekerState;
		profileData.sikornHeatSeekerLoadTimeLevel = this.sikornHeatSeekerLoadTimeLevel;
		profileData.sikornHeatSeekerDamageLevel = this.sikornHeatSeekerDamageLevel;
		profileData.sikornHeatSeekerCountLevel = this.sikornHeatSeekerCountLevel;
		profileData.sikornSpecialLoadTimeLevel = this.sikornSpecialLoadTimeLevel;
		profileData.sikornSpecialDamageLevel = this.sikornSpecialDamageLevel;
		profileData.sikornSpecialCountLevel = this.sikornSpecialCountLevel;
		return profileData;
	}
	/// <summary>
	/// Turns a stored number into a WeaponLevel: 0, 1 and 2 give STANDARD, UPGRADE_1 and UPGRADE_2.
	/// </summary>
	public static WeaponLevel  indexToWeaponLevel(int index){
		switch(index){
			case WEAPON_LEVEL_STANDARD_INDEX:
				return WeaponLevel.STANDARD;
			case WEAPON_LEVEL_UPGRADE_1_INDEX:
				return WeaponLevel.UPGRADE_1;
			case WEAPON_LEVEL_UPGRADE_2_INDEX:
				return WeaponLevel.UPGRADE_2;
		}
		// Any other number, such as a corrupted or negative one, gives STANDARD, so load only
		// produces one of the three tiers.
		return WeaponLevel.STANDARD;
	}
	/// <summary>
	/// Inverse of indexToWeaponLevel. save uses it so that stored numbers depend on the constants,
	/// not on the order of the enum's declaration.
	/// </summary>
	public static int  weaponLevelToIndex(WeaponLevel level){
		switch(level){
			case WeaponLevel.STANDARD:
				return WEAPON_LEVEL_STANDARD_INDEX;
			case WeaponLevel.UPGRADE_1:
				return WEAPON_LEVEL_UPGRADE_1_INDEX;
			case WeaponLevel.UPGRADE_2:
				return WEAPON_LEVEL_UPGRADE_2_INDEX;
		}
		// A WeaponLevel value with no case is stored as 0, which reads back as STANDARD.
		return WEAPON_LEVEL_STANDARD_INDEX;
	}
	/// <summary>
	/// 0 gives LOCKED and 1 gives UNLOCKED.
	/// </summary>
	public static WeaponState  indexToWeaponState(int index){
		switch(index){
			case WEAPON_STATE_LOCKED_INDEX:
				return WeaponState.LOCKED;
			case WEAPON_STATE_UNLOCKED_INDEX:
				return WeaponState.UNLOCKED;
		}
		// Any other number reads as LOCKED, which is also what a missing key yields.
		return WeaponState.LOCKED;
	}
	/// <summary>
	/// Inverse of indexToWeaponState, used by save for each lock state it stores.
	/// </summary>
	public static int  weaponStateToIndex(WeaponState state){
		switch(state){
			case WeaponState.LOCKED:
				return WEAPON_STATE_LOCKED_INDEX;
			case WeaponState.UNLOCKED:
				return WEAPON_STATE_UNLOCKED_INDEX;
		}
		// A WeaponState with no case is stored as 0, that is, LOCKED.
		return WEAPON_STATE_LOCKED_INDEX;
	}
}
