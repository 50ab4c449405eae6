/*
 * Vol fighter setup that copies the Vol-specific load time, damage and count levels for all four
 * weapons from the profile, then runs the shared init. A null profile leaves the earlier levels
 * unchanged.
 */
using UnityEngine;

[System.Serializable]
public class VolInfo : FighterInfo {

    public override void init(ProfileData profile, int life, int energy) {
		if (profile != null) {
            bulletLoadTimeLevel = profile.volBulletLoadTimeLevel;
            bulletDamageLevel = profile.volBulletDamageLevel;
            bulletCountLevel = profile.volBulletCountLevel;

            laserLoadTimeLevel = profile.volLaserLoadTimeLevel;
            laserDamageLevel = profile.volLaserDamageLevel;
            laserCountLevel = profile.volLaserCountLevel;

            heatSeekerLoadTimeLevel = profile.volHeatSeekerLoadTimeLevel;
            heatSeekerDamageLevel = profile.volHeatSeekerDamageLevel;
            heatSeekerCountLevel = profile.volHeatSeekerCountLevel;

            specialLoadTimeLevel = profile.volSpecialLoadTimeLevel;
            specialDamageLevel = profile.volSpecialDamageLevel;
            specialCountLevel = profile.volSpecialCountLevel;
        }

        // Runs last so that initActiveWeapon reads the load-time level just copied.
        base.init(profile, life, energy);
	}
}
