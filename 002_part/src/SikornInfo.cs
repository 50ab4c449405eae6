/*
 * Sikorn fighter setup that copies the twelve Sikorn weapon levels (load time, damage and count
 * for the bullet, laser, heat seeker and special) from the profile before the shared init. With a
 * null profile the levels keep their previous values.
 */
using UnityEngine;

[System.Serializable]
public class SikornInfo : FighterInfo {

    public override void init(ProfileData profile, int life, int energy) {
		if (profile != null) {
            bulletLoadTimeLevel = profile.sikornBulletLoadTimeLevel;
            bulletDamageLevel = profile.sikornBulletDamageLevel;
            bulletCountLevel = profile.sikornBulletCountLevel;

            laserLoadTimeLevel = profile.sikornLaserLoadTimeLevel;
            laserDamageLevel = profile.sikornLaserDamageLevel;
            laserCountLevel = profile.sikornLaserCountLevel;

            heatSeekerLoadTimeLevel = profile.sikornHeatSeekerLoadTimeLevel;
            heatSeekerDamageLevel = profile.sikornHeatSeekerDamageLevel;
            heatSeekerCountLevel = profile.sikornHeatSeekerCountLevel;

            specialLoadTimeLevel = profile.sikornSpecialLoadTimeLevel;
            specialDamageLevel = profile.sikornSpecialDamageLevel;
            specialCountLevel = profile.sikornSpecialCountLevel;
        }

        // This must come after the copies, because base init computes the active weapon's load
        // time from these levels.
        base.init(profile, life, energy);
	}
}
