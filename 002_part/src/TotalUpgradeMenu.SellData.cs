/*
 * Totals, for one fighter type, how many of its items the player profile has unlocked and how many
 * upgrade points those unlocks and upgrade levels add up to, using the per-step point values held
 * in the controller's game data. The one method reads unlock states and levels from
 * appController.profile and looks up the matching values in that fighter's upgrade data block. It
 * then accumulates them into a new FighterSellData that is handed back to the caller. It writes
 * nothing back to the profile or the game data, so calling it again gives the same result until
 * the profile changes. Vol105 totals its laser and heat seeker separately and has no fighter-level
 * total, while Avex241, Sikorn312 and Destroyer401 are gated on their own unlock and fold weapon
 * points into the fighter total as well.
 */
using UnityEngine;


public partial class TotalUpgradeMenu : LevelMenuInfo
{
   /// <summary>
   /// Virtual, so a subclass of the menu can replace the whole calculation. The result comes in one
   /// of three shapes. For Vol105, only the laser and heat seeker fields are filled. For Avex241,
   /// Sikorn312 and Destroyer401, fighterUpgradePoints also contains every weapon point. For any
   /// other FighterType value, no case matches and the object comes back with only fighterType
   /// assigned.
   /// </summary>
   public virtual FighterSellData createFighterSellData ( FighterType fighterType )
   {
      // A fresh object on each call keeps totals from one fighter type out of another. Every
      // increment and += below starts from whatever the FighterSellData constructor leaves in
      // count, the flags and the point fields.
      var fighterSellData = new FighterSellData ();
      fighterSellData.fighterType = fighterType;
      // Each case reads only its own fighter's profile fields and its own upgrade data block. A
      // new fighter type therefore needs a complete case of its own, and without one it gets the
      // default-only result.
      switch ( fighterSellData.fighterType )
      {
       // Vol105 has no fighter unlock check and never touches fighterUpgradePoints. Its laser and
       // heat seeker are judged independently, so count rises by 0, 1 or 2, and each weapon's
       // points stay in their own field.
       case FighterType.Vol105:
         // Every laser level below is read only when the laser is unlocked. Levels recorded for a
         // locked laser add no points, raise no count and leave canSellLaser untouched.
         if ( appController.profile.volLaserState == WeaponState.UNLOCKED )
         {
            // count rises once per unlocked item, not once per upgrade step, so two laser upgrades
            // still add only 1 here.
            fighterSellData.count++;
            // This is the only place Vol105 sets the laser flag. With the laser locked, the flag
            // keeps its default, which lets a caller tell whether laserUpgradePoints was filled
            // for this fighter.
            fighterSellData.canSellLaser = true;
            // The unlock value forms the base of the laser total, and the damage, load-time and
            // count steps below add on top of it.
            fighterSellData.laserUpgradePoints += controller.gameData.volUpgradeData.laserUnlock;
            // WeaponLevel steps are cumulative. UPGRADE_1 adds only the first step value. Any
            // other level value, such as a base level, matches neither this test nor the next and
            // adds nothing.
            if ( appController.profile.volLaserDamageLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.laserUpgradePoints += controller.gameData.volUpgradeData.laserDamageUpgrade1;
            // UPGRADE_2 stands for both steps taken, so both values are added. With
            // laserDamageUpgrade1 at 20 and laserDamageUpgrade2 at 30, a damage level of UPGRADE_2
            // adds 50, while UPGRADE_1 would add 20. Only one of the two ifs can match, since the
            // level holds a single value.
            if ( appController.profile.volLaserDamageLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.laserUpgradePoints += controller.gameData.volUpgradeData.laserDamageUpgrade1;
               fighterSellData.laserUpgradePoints += controller.gameData.volUpgradeData.laserDamageUpgrade2;
            }
            // Load time uses the same cumulative rule as damage, with its own pair of step values
            // from volUpgradeData.
            if ( appController.profile.volLaserLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.laserUpgradePoints += controller.gameData.volUpgradeData.laserLoadTimeUpgrade1;
            if ( appController.profile.volLaserLoadTimeLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.laserUpgradePoints += controller.gameData.volUpgradeData.laserLoadTimeUpgrade1;
               fighterSellData.laserUpgradePoints += controller.gameData.volUpgradeData.laserLoadTimeUpgrade2;
            }
            // Count is the last laser stat, so after it laserUpgradePoints holds the unlock plus
            // the steps of all three stats. Take an unlock of 100, damage at UPGRADE_2 (20 + 30),
            // load time at UPGRADE_1 (15) and count at neither level: the laser adds 165 to its
            // total.
            if ( appController.profile.volLaserCountLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.laserUpgradePoints += controller.gameData.volUpgradeData.laserCountUpgrade1;
            if ( appController.profile.volLaserCountLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.laserUpgradePoints += controller.gameData.volUpgradeData.laserCountUpgrade1;
               fighterSellData.laserUpgradePoints += controller.gameData.volUpgradeData.laserCountUpgrade2;
            }
         }
         // The heat seeker test does not depend on the laser, so either weapon, both or neither
         // may be included. With both unlocked, count ends 2 above its starting value and both
         // flags are set.
         if ( appController.profile.volHeatSeekerState == WeaponState.UNLOCKED )
         {
            fighterSellData.count++;
            // Like the laser flag, this is set only on the unlocked path. A locked heat seeker
            // leaves both the flag and heatSeekerUpgradePoints at their defaults.
            fighterSellData.canSellHeatSeeker = true;
            // For Vol105, heat seeker points go only into their own field. Nothing is added to
            // fighterUpgradePoints, so the two weapon totals cannot be summed from it.
            fighterSellData.heatSeekerUpgradePoints += controller.gameData.volUpgradeData.heatSeekerUnlock;
            // The same three stats and the same cumulative rule as the laser block apply, read
            // from the heat seeker fields of the profile and of volUpgradeData.
            if ( appController.profile.volHeatSeekerDamageLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.volUpgradeData.heatSeekerDamageUpgrade1;
            if ( appController.profile.volHeatSeekerDamageLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.volUpgradeData.heatSeekerDamageUpgrade1;
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.volUpgradeData.heatSeekerDamageUpgrade2;
            }
            // Load-time steps add 0, step 1, or step 1 plus step 2, depending on whether the level
            // is unset, UPGRADE_1 or UPGRADE_2.
            if ( appController.profile.volHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.volUpgradeData.heatSeekerLoadTimeUpgrade1;
            if ( appController.profile.volHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.volUpgradeData.heatSeekerLoadTimeUpgrade1;
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.volUpgradeData.heatSeekerLoadTimeUpgrade2;
            }
            if ( appController.profile.volHeatSeekerCountLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.volUpgradeData.heatSeekerCountUpgrade1;
            // This is the last heat seeker stat. With an unlock of 80 and only count at UPGRADE_2,
            // using steps of 10 and 25, heatSeekerUpgradePoints grows by 115.
            if ( appController.profile.volHeatSeekerCountLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.volUpgradeData.heatSeekerCountUpgrade1;
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.volUpgradeData.heatSeekerCountUpgrade2;
            }
         }
         // Vol105 ends here. None of the life, energy, bullet or special levels are read for this
         // type, so any such profile values have no effect on its result.
         break;
      // Avex241 opens the three cases that share one layout. The fighter's own unlock gates
      // everything. Its life, energy, bullet and special levels feed fighterUpgradePoints. Each
      // unlocked weapon adds to both fighterUpgradePoints and its own weapon total.
      case FighterType.Avex241:
         // With the Avex locked, no weapon state is consulted either. A laser or heat seeker
         // recorded as unlocked on a locked Avex is therefore not counted, and the result keeps
         // only its defaults apart from fighterType.
         if ( appController.profile.avexState == WeaponState.UNLOCKED )
         {
            // This counts the fighter itself. The laser and heat seeker can each add one more, so
            // count grows by between 1 and 3 in this case.
            fighterSellData.count++;
            // fighterUnlock starts the fighter total, which then collects every stat and weapon
            // value below and becomes the overall figure for the fighter.
            fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.fighterUnlock;
            // Life uses an integer level with thresholds that build on each other. Level 1 adds
            // step 1, level 2 adds steps 1 and 2, and level 3 adds all three. With lifeUpgrade1 to
            // 3 at 10, 20 and 40, level 2 adds 30, level 3 adds 70, and level 0 adds nothing.
            if ( appController.profile.avexLifeLevel >= 1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.lifeUpgrade1;
            if ( appController.profile.avexLifeLevel >= 2 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.lifeUpgrade2;
            if ( appController.profile.avexLifeLevel == 3 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.lifeUpgrade3;
            // Energy follows the same threshold rule as life, using the energyUpgrade step values
            // from avexUpgradeData.
            if ( appController.profile.avexEnergyLevel >= 1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.energyUpgrade1;
            if ( appController.profile.avexEnergyLevel >= 2 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.energyUpgrade2;
            if ( appController.profile.avexEnergyLevel == 3 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.energyUpgrade3;
            // Bullet and special stats use WeaponLevel with the cumulative rule: UPGRADE_1 adds
            // step 1, and UPGRADE_2 adds steps 1 and 2. They go only into fighterUpgradePoints,
            // since the result has no separate bullet or special total.
            if ( appController.profile.avexBulletDamageLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.bulletDamageUpgrade1;
            if ( appController.profile.avexBulletDamageLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.bulletDamageUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.bulletDamageUpgrade2;
            }
            // Bullet load time and bullet count below need no unlock of their own. They are
            // counted whenever the Avex itself is unlocked.
            if ( appController.profile.avexBulletLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.bulletLoadTimeUpgrade1;
            if ( appController.profile.avexBulletLoadTimeLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.bulletLoadTimeUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.bulletLoadTimeUpgrade2;
            }
            if ( appController.profile.avexBulletCountLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.bulletCountUpgrade1;
            if ( appController.profile.avexBulletCountLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.bulletCountUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.bulletCountUpgrade2;
            }
            // Special damage, load time and count mirror the bullet stats exactly, each adding its
            // one or two step values to the fighter total only.
            if ( appController.profile.avexSpecialDamageLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.specialDamageUpgrade1;
            if ( appController.profile.avexSpecialDamageLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.specialDamageUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.specialDamageUpgrade2;
            }
            if ( appController.profile.avexSpecialLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.specialLoadTimeUpgrade1;
            if ( appController.profile.avexSpecialLoadTimeLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.specialLoadTimeUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.specialLoadTimeUpgrade2;
            }
            if ( appController.profile.avexSpecialCountLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.specialCountUpgrade1;
            if ( appController.profile.avexSpecialCountLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.specialCountUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.specialCountUpgrade2;
            }
            // This test is nested inside the fighter unlock, so the laser counts only on an
            // unlocked Avex. It reads avexLaserState, which is a separate profile field from
            // Vol105's volLaserState, so each fighter's laser is judged on its own.
            if ( appController.profile.avexLaserState == WeaponState.UNLOCKED )
            {
               // Here count reflects the laser as a second item on top of the fighter itself.
               fighterSellData.count++;
               fighterSellData.canSellLaser = true;
               // Each laser value is added twice: once to the fighter total and once to the laser
               // total. The laser's share therefore also sits inside fighterUpgradePoints. Suppose
               // the fighter's own stats came to 300 and the laser adds 80: fighterUpgradePoints
               // rises to 380 while laserUpgradePoints gains 80.
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.laserUnlock;
               fighterSellData.laserUpgradePoints += controller.gameData.avexUpgradeData.laserUnlock;
               // Stat steps are added in pairs so the two totals stay consistent. Changing only
               // one line of a pair would leave the fighter total out of line with the laser
               // total.
               if ( appController.profile.avexLaserDamageLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.laserDamageUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.avexUpgradeData.laserDamageUpgrade1;
               }
               // UPGRADE_2 adds both steps to both totals, four additions in all. With steps of 20
               // and 30, each total grows by 50.
               if ( appController.profile.avexLaserDamageLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.laserDamageUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.avexUpgradeData.laserDamageUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.laserDamageUpgrade2;
                  fighterSellData.laserUpgradePoints += controller.gameData.avexUpgradeData.laserDamageUpgrade2;
               }
               // Laser load time uses the same paired, cumulative additions as laser damage.
               if ( appController.profile.avexLaserLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.laserLoadTimeUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.avexUpgradeData.laserLoadTimeUpgrade1;
               }
               if ( appController.profile.avexLaserLoadTimeLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.laserLoadTimeUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.avexUpgradeData.laserLoadTimeUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.laserLoadTimeUpgrade2;
                  fighterSellData.laserUpgradePoints += controller.gameData.avexUpgradeData.laserLoadTimeUpgrade2;
               }
               // Laser count is the last laser stat. After it, laserUpgradePoints holds this
               // laser's full sum, and the same sum has been added into fighterUpgradePoints.
               if ( appController.profile.avexLaserCountLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.laserCountUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.avexUpgradeData.laserCountUpgrade1;
               }
               if ( appController.profile.avexLaserCountLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.laserCountUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.avexUpgradeData.laserCountUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.laserCountUpgrade2;
                  fighterSellData.laserUpgradePoints += controller.gameData.avexUpgradeData.laserCountUpgrade2;
               }
            }
            // The heat seeker block mirrors the laser block. It is independent of the laser,
            // nested inside the fighter unlock, and feeds both fighterUpgradePoints and
            // heatSeekerUpgradePoints.
            if ( appController.profile.avexHeatSeekerState == WeaponState.UNLOCKED )
            {
               fighterSellData.count++;
               fighterSellData.canSellHeatSeeker = true;
               // These are dual additions again, so the heat seeker's whole sum is counted both in
               // its own field and inside the fighter total.
               fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerUnlock;
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerUnlock;
               if ( appController.profile.avexHeatSeekerDamageLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerDamageUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerDamageUpgrade1;
               }
               // Only one of the UPGRADE_1 and UPGRADE_2 branches can run for a given level.
               // UPGRADE_2 contributes step 1 plus step 2 to each total.
               if ( appController.profile.avexHeatSeekerDamageLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerDamageUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerDamageUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerDamageUpgrade2;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerDamageUpgrade2;
               }
               if ( appController.profile.avexHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade1;
               }
               if ( appController.profile.avexHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade2;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerLoadTimeUpgrade2;
               }
               // Count is the last heat seeker stat. After it, both weapon totals are complete for
               // the Avex.
               if ( appController.profile.avexHeatSeekerCountLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerCountUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerCountUpgrade1;
               }
               if ( appController.profile.avexHeatSeekerCountLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerCountUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerCountUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerCountUpgrade2;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.avexUpgradeData.heatSeekerCountUpgrade2;
               }
            }
         }
         // Avex241 ends here. fighterUpgradePoints now sums the unlock, the life, energy, bullet
         // and special steps, and everything the laser and heat seeker blocks added to their own
         // totals.
         break;
      // Sikorn312 repeats the Avex layout line for line, but reads sikorn-prefixed profile fields
      // and sikornUpgradeData. The same lock gating, thresholds and paired weapon additions apply.
      case FighterType.Sikorn312:
         // A locked Sikorn skips every read below, including its own weapon states, and adds
         // nothing to count.
         if ( appController.profile.sikornState == WeaponState.UNLOCKED )
         {
            fighterSellData.count++;
            fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.fighterUnlock;
            // The life and energy thresholds work as for the Avex: level 3 adds all three steps,
            // level 1 only the first.
            if ( appController.profile.sikornLifeLevel >= 1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.lifeUpgrade1;
            if ( appController.profile.sikornLifeLevel >= 2 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.lifeUpgrade2;
            if ( appController.profile.sikornLifeLevel == 3 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.lifeUpgrade3;
            if ( appController.profile.sikornEnergyLevel >= 1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.energyUpgrade1;
            if ( appController.profile.sikornEnergyLevel >= 2 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.energyUpgrade2;
            if ( appController.profile.sikornEnergyLevel == 3 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.energyUpgrade3;
            // Bullet and special steps go into the fighter total only and need no unlock beyond
            // the Sikorn's own.
            if ( appController.profile.sikornBulletDamageLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.bulletDamageUpgrade1;
            if ( appController.profile.sikornBulletDamageLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.bulletDamageUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.bulletDamageUpgrade2;
            }
            if ( appController.profile.sikornBulletLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.bulletLoadTimeUpgrade1;
            if ( appController.profile.sikornBulletLoadTimeLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.bulletLoadTimeUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.bulletLoadTimeUpgrade2;
            }
            if ( appController.profile.sikornBulletCountLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.bulletCountUpgrade1;
            if ( appController.profile.sikornBulletCountLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.bulletCountUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.bulletCountUpgrade2;
            }
            if ( appController.profile.sikornSpecialDamageLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.specialDamageUpgrade1;
            if ( appController.profile.sikornSpecialDamageLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.specialDamageUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.specialDamageUpgrade2;
            }
            if ( appController.profile.sikornSpecialLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.specialLoadTimeUpgrade1;
            if ( appController.profile.sikornSpecialLoadTimeLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.specialLoadTimeUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.specialLoadTimeUpgrade2;
            }
            if ( appController.profile.sikornSpecialCountLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.specialCountUpgrade1;
            if ( appController.profile.sikornSpecialCountLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.specialCountUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.specialCountUpgrade2;
            }
            // The Sikorn laser needs both the fighter and sikornLaserState unlocked before it
            // counts or sets canSellLaser.
            if ( appController.profile.sikornLaserState == WeaponState.UNLOCKED )
            {
               fighterSellData.count++;
               fighterSellData.canSellLaser = true;
               // The paired additions keep the laser share inside fighterUpgradePoints as well as
               // in laserUpgradePoints.
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.laserUnlock;
               fighterSellData.laserUpgradePoints += controller.gameData.sikornUpgradeData.laserUnlock;
               if ( appController.profile.sikornLaserDamageLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.laserDamageUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.sikornUpgradeData.laserDamageUpgrade1;
               }
               if ( appController.profile.sikornLaserDamageLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.laserDamageUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.sikornUpgradeData.laserDamageUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.laserDamageUpgrade2;
                  fighterSellData.laserUpgradePoints += controller.gameData.sikornUpgradeData.laserDamageUpgrade2;
               }
               if ( appController.profile.sikornLaserLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.laserLoadTimeUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.sikornUpgradeData.laserLoadTimeUpgrade1;
               }
               if ( appController.profile.sikornLaserLoadTimeLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.laserLoadTimeUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.sikornUpgradeData.laserLoadTimeUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.laserLoadTimeUpgrade2;
                  fighterSellData.laserUpgradePoints += controller.gameData.sikornUpgradeData.laserLoadTimeUpgrade2;
               }
               if ( appController.profile.sikornLaserCountLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.laserCountUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.sikornUpgradeData.laserCountUpgrade1;
               }
               if ( appController.profile.sikornLaserCountLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.laserCountUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.sikornUpgradeData.laserCountUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.laserCountUpgrade2;
                  fighterSellData.laserUpgradePoints += controller.gameData.sikornUpgradeData.laserCountUpgrade2;
               }
            }
            // The heat seeker is independent of the Sikorn laser. With both unlocked, count ends 3
            // above its starting value.
            if ( appController.profile.sikornHeatSeekerState == WeaponState.UNLOCKED )
            {
               fighterSellData.count++;
               fighterSellData.canSellHeatSeeker = true;
               // The heat seeker's unlock and steps are added to both the fighter total and the
               // heat seeker total.
               fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerUnlock;
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerUnlock;
               if ( appController.profile.sikornHeatSeekerDamageLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerDamageUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerDamageUpgrade1;
               }
               if ( appController.profile.sikornHeatSeekerDamageLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerDamageUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerDamageUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerDamageUpgrade2;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerDamageUpgrade2;
               }
               if ( appController.profile.sikornHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade1;
               }
               if ( appController.profile.sikornHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade2;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerLoadTimeUpgrade2;
               }
               if ( appController.profile.sikornHeatSeekerCountLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerCountUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerCountUpgrade1;
               }
               if ( appController.profile.sikornHeatSeekerCountLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerCountUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerCountUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerCountUpgrade2;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.sikornUpgradeData.heatSeekerCountUpgrade2;
               }
            }
         }
         // Sikorn312 ends here, with the same total structure as Avex241.
         break;
      // Destroyer401 follows the same layout once more, using destroyer-prefixed profile fields
      // and destroyerUpgradeData, so only the data source differs from the two cases above.
      case FighterType.Destroyer401:
         // With the Destroyer locked, the result keeps its defaults, even if its weapons are
         // recorded as unlocked.
         if ( appController.profile.destroyerState == WeaponState.UNLOCKED )
         {
            fighterSellData.count++;
            fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.fighterUnlock;
            // Destroyer life and energy levels use the same 1, 2 and 3 thresholds. Level 2 adds
            // steps 1 and 2.
            if ( appController.profile.destroyerLifeLevel >= 1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.lifeUpgrade1;
            if ( appController.profile.destroyerLifeLevel >= 2 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.lifeUpgrade2;
            if ( appController.profile.destroyerLifeLevel == 3 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.lifeUpgrade3;
            if ( appController.profile.destroyerEnergyLevel >= 1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.energyUpgrade1;
            if ( appController.profile.destroyerEnergyLevel >= 2 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.energyUpgrade2;
            if ( appController.profile.destroyerEnergyLevel == 3 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.energyUpgrade3;
            // Destroyer bullet and special levels use the cumulative WeaponLevel rule and feed the
            // fighter total only.
            if ( appController.profile.destroyerBulletDamageLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.bulletDamageUpgrade1;
            if ( appController.profile.destroyerBulletDamageLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.bulletDamageUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.bulletDamageUpgrade2;
            }
            if ( appController.profile.destroyerBulletLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.bulletLoadTimeUpgrade1;
            if ( appController.profile.destroyerBulletLoadTimeLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.bulletLoadTimeUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.bulletLoadTimeUpgrade2;
            }
            if ( appController.profile.destroyerBulletCountLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.bulletCountUpgrade1;
            if ( appController.profile.destroyerBulletCountLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.bulletCountUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.bulletCountUpgrade2;
            }
            if ( appController.profile.destroyerSpecialDamageLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.specialDamageUpgrade1;
            if ( appController.profile.destroyerSpecialDamageLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.specialDamageUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.specialDamageUpgrade2;
            }
            if ( appController.profile.destroyerSpecialLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.specialLoadTimeUpgrade1;
            if ( appController.profile.destroyerSpecialLoadTimeLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.specialLoadTimeUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.specialLoadTimeUpgrade2;
            }
            if ( appController.profile.destroyerSpecialCountLevel == WeaponLevel.UPGRADE_1 )
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.specialCountUpgrade1;
            if ( appController.profile.destroyerSpecialCountLevel == WeaponLevel.UPGRADE_2 )
            {
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.specialCountUpgrade1;
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.specialCountUpgrade2;
            }
            // The Destroyer laser is counted only inside the fighter unlock, and only when
            // destroyerLaserState is unlocked.
            if ( appController.profile.destroyerLaserState == WeaponState.UNLOCKED )
            {
               fighterSellData.count++;
               fighterSellData.canSellLaser = true;
               // Each laser value is added to both totals, as for the Avex and Sikorn.
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.laserUnlock;
               fighterSellData.laserUpgradePoints += controller.gameData.destroyerUpgradeData.laserUnlock;
               if ( appController.profile.destroyerLaserDamageLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.laserDamageUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.destroyerUpgradeData.laserDamageUpgrade1;
               }
               if ( appController.profile.destroyerLaserDamageLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.laserDamageUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.destroyerUpgradeData.laserDamageUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.laserDamageUpgrade2;
                  fighterSellData.laserUpgradePoints += controller.gameData.destroyerUpgradeData.laserDamageUpgrade2;
               }
               if ( appController.profile.destroyerLaserLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.laserLoadTimeUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.destroyerUpgradeData.laserLoadTimeUpgrade1;
               }
               if ( appController.profile.destroyerLaserLoadTimeLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.laserLoadTimeUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.destroyerUpgradeData.laserLoadTimeUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.laserLoadTimeUpgrade2;
                  fighterSellData.laserUpgradePoints += controller.gameData.destroyerUpgradeData.laserLoadTimeUpgrade2;
               }
               if ( appController.profile.destroyerLaserCountLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.laserCountUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.destroyerUpgradeData.laserCountUpgrade1;
               }
               if ( appController.profile.destroyerLaserCountLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.laserCountUpgrade1;
                  fighterSellData.laserUpgradePoints += controller.gameData.destroyerUpgradeData.laserCountUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.laserCountUpgrade2;
                  fighterSellData.laserUpgradePoints += controller.gameData.destroyerUpgradeData.laserCountUpgrade2;
               }
            }
            // The Destroyer heat seeker is judged independently of its laser, so it can be
            // included on its own.
            if ( appController.profile.destroyerHeatSeekerState == WeaponState.UNLOCKED )
            {
               fighterSellData.count++;
               fighterSellData.canSellHeatSeeker = true;
               // The unlock value starts the heat seeker's own total and is also added into the
               // fighter total.
               fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerUnlock;
               fighterSellData.heatSeekerUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerUnlock;
               if ( appController.profile.destroyerHeatSeekerDamageLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerDamageUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerDamageUpgrade1;
               }
               if ( appController.profile.destroyerHeatSeekerDamageLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerDamageUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerDamageUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerDamageUpgrade2;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerDamageUpgrade2;
               }
               if ( appController.profile.destroyerHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade1;
               }
               if ( appController.profile.destroyerHeatSeekerLoadTimeLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade2;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerLoadTimeUpgrade2;
               }
               if ( appController.profile.destroyerHeatSeekerCountLevel == WeaponLevel.UPGRADE_1 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerCountUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerCountUpgrade1;
               }
               if ( appController.profile.destroyerHeatSeekerCountLevel == WeaponLevel.UPGRADE_2 )
               {
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerCountUpgrade1;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerCountUpgrade1;
                  fighterSellData.fighterUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerCountUpgrade2;
                  fighterSellData.heatSeekerUpgradePoints += controller.gameData.destroyerUpgradeData.heatSeekerCountUpgrade2;
               }
            }
         }
         // Destroyer401 ends here. At most three items are counted for this type: the fighter, its
         // laser and its heat seeker.
         break;
      }
      // Every path reaches this return, including FighterType values no case handles, so the
      // caller always gets an object and never null.
      return fighterSellData;
   }
}
