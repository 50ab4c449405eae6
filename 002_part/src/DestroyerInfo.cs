/*
 * Fills the Destroyer fighter's weapon levels (bullet, laser, heat seeker and special, each by
 * load time, damage and count) from the profile's destroyer fields before FighterInfo's own init.
 */
using UnityEngine;

[System.Serializable]
public class DestroyerInfo : FighterInfo {

    public override void init(ProfileData profile, int life, int energy) {
		// Skipped for a null profile, which leaves the levels as they were.
		if (profile != null) {
            bulletLoadTimeLevel = profile.destroyerBulletLoadTimeLevel;
            bulletDamageLevel = profile.destroyerBulletDamageLevel;
            bulletCountLevel = profile.destroyerBulletCountLevel;

            laserLoadTimeLevel = profile.destroyerLaserLoadTimeLevel;
            laserDamageLevel = profile.destroyerLaserDamageLevel;
            laserCountLevel = profile.destroyerLaserCountLevel;

            heatSeekerLoadTimeLevel = profile.destroyerHeatSeekerLoadTimeLevel;
            heatSeekerDamageLevel = profile.destroyerHeatSeekerDamageLevel;
            heatSeekerCountLevel = profile.destroyerHeatSeekerCountLevel;

            specialLoadTimeLevel = profile.destroyerSpecialLoadTimeLevel;
            specialDamageLevel = profile.destroyerSpecialDamageLevel;
            specialCountLevel = profile.destroyerSpecialCountLevel;
        }

        // Reached with or without a profile, always after the copy.
        base.init(profile, life, energy);
	}
}
