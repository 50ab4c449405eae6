/*
 * Copies the Avex fighter's twelve upgrade levels from the profile (four weapons, each by load
 * time, damage and count), then hands on to FighterInfo's own setup.
 */
using UnityEngine;

[System.Serializable]
public class AvexInfo : FighterInfo {

    public override void init(ProfileData profile, int life, int energy) {
		// With a null profile the levels keep their current values.
		if (profile != null) {
            bulletLoadTimeLevel = profile.avexBulletLoadTimeLevel;
            bulletDamageLevel = profile.avexBulletDamageLevel;
            bulletCountLevel = profile.avexBulletCountLevel;

            laserLoadTimeLevel = profile.avexLaserLoadTimeLevel;
            laserDamageLevel = profile.avexLaserDamageLevel;
            laserCountLevel = profile.avexLaserCountLevel;

            heatSeekerLoadTimeLevel = profile.avexHeatSeekerLoadTimeLevel;
            heatSeekerDamageLevel = profile.avexHeatSeekerDamageLevel;
            heatSeekerCountLevel = profile.avexHeatSeekerCountLevel;

            specialLoadTimeLevel = profile.avexSpecialLoadTimeLevel;
            specialDamageLevel = profile.avexSpecialDamageLevel;
            specialCountLevel = profile.avexSpecialCountLevel;
        }

        // Runs in either case, after any levels are copied.
        base.init(profile, life, energy);
	}
}
