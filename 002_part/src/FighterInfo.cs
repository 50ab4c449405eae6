/*
 * Runs the player's fighter each frame: it eases the transform toward a target point, keeps it
 * inside a box derived from the controller's screen limits, and auto-fires the selected weapon
 * whenever its reload timer passes that weapon's load time. reset must run before init, because
 * init reads controller.gameData and only reset assigns controller here. Per-weapon load time,
 * damage and shot pattern come from WeaponLevel fields that subclasses copy from the profile
 * before calling init. Damage, healing, energy, treasure and power-ups are passed back to the
 * controller for display updates, effects and death handling, while shield blinking and hit
 * flashes are timed in Update.
 */
using UnityEngine;

[System.Serializable]
public class FighterInfo : InfoComponent {
	
    /// <summary>
    /// Selects which life table in controller.gameData init reads maxLife from.
    /// </summary>
    public FighterType type;

    public GameObject fighterExplosion;
    public GameObject hitGO;
    /// <summary>
    /// Inset from the controller's side limits, applied in reset; e.g. left limit -10 and offset 2
    /// give leftLimit -8.
    /// </summary>
    public float sideLimitOffset;
    public float verticalLimitOffset;

    public GameObject bullet;
    public Transform bulletLeft;
    public Transform bulletRight;
    public float bulletLoadTime;
    public float bulletLoadTimeUpgrade1;
    public float bulletLoadTimeUpgrade2;
    public int bulletDamage;
    public int bulletDamageUpgrade1;
    public int bulletDamageUpgrade2;
    /// <summary>
    /// Each entry produces one projectile per volley; the matching count level chooses which of the
    /// three arrays is used.
    /// </summary>
    public WeaponConfig[] bulletConfigs;
    public WeaponConfig[] bulletConfigsUpgrage1;
    public WeaponConfig[] bulletConfigsUpgrage2;

    public GameObject laser;
    public Transform laserLeft;
    public Transform laserRight;
    public int laserEnergy;
    public float laserLoadTime;
    public float laserLoadTimeUpgrade1;
    public float laserLoadTimeUpgrade2;
    public int laserDamage;
    public int laserDamageUpgrade1;
    public int laserDamageUpgrade2;
    public WeaponConfig[] laserConfigs;
    public WeaponConfig[] laserConfigsUpgrage1;
    public WeaponConfig[] laserConfigsUpgrage2;

    public GameObject heatSeeker;
    public Transform heatSeekerLeft;
    public Transform heatSeekerRight;
    public int heatSeekerEnergy;
    public float heatSeekerLoadTime;
    public float heatSeekerLoadTimeUpgrade1;
    public float heatSeekerLoadTimeUpgrade2;
    public int heatSeekerDamage;
    public int heatSeekerDamageUpgrade1;
    public int heatSeekerDamageUpgrade2;
    public WeaponConfig[] heatSeakerConfigs;
    public WeaponConfig[] heatSeakerUpgrade1Configs;
    public WeaponConfig[] heatSeakerUpgrade2Configs;

    public GameObject special;
    public Transform specialLeft;
    public Transform specialRight;
    public int specialEnergy;
    public float specialLoadTime;
    public float specialLoadTimeUpgrade1;
    public float specialLoadTimeUpgrade2;
    public int specialDamage;
    public int specialDamageUpgrade1;
    public int specialDamageUpgrade2;
    public WeaponConfig[] specialConfigs;
    public WeaponConfig[] specialConfigsUpgrage1;
    public WeaponConfig[] specialConfigsUpgrage2;

    /// <summary>
    /// hit uses this value both as the hit-flash duration in seconds and as the low-life fraction
    /// of maxLife (0.1).
    /// </summary>
    [System.NonSerialized]private const float targetRadius = 0.1f;
    [System.NonSerialized]private const float fighterSpeed = 100f;
    /// <summary>
    /// Holds fighterSpeed squared (100 * 100 = 10000) so updatePosition can compare against
    /// sqrMagnitude without a square root; change both together.
    /// </summary>
    [System.NonSerialized]private static readonly float fighterSpeedSquared = 10000f;
    /// <summary>
    /// updatePosition divides the remaining offset by this, so speed is proportional to distance; a
    /// 3-unit gap gives 20 units per second before the cap.
    /// </summary>
    [System.NonSerialized]private const float fighterTimeToTarget = 0.15f;

    /// <summary>
    /// Assigned in reset and cleared in clean; most calls below test it with Unity's object-to-bool
    /// check first.
    /// </summary>
    protected Controller controller;
    /// <summary>
    /// While false, the fighter neither fires nor counts down shield or hit time, and is not
    /// clamped to the limits.
    /// </summary>
    protected bool activeInGame;

    protected bool shieldActive;
    protected bool hitActive;
    protected float hitTime;
    protected float shieldTime;
    /// <summary>
    /// Accumulates frame time while shielded; every 0.2 s the z depth is toggled.
    /// </summary>
    protected float blinkTime;

    protected int life;
    protected int maxLife;

    protected int energy;
    protected int maxEnergy;

    protected ActiveWeapon activeWeapon;
    /// <summary>
    /// Time accumulated toward the next volley; compared with selectedWeaponLoadTime, the active
    /// weapon's interval.
    /// </summary>
    protected float weaponLoadTime;
    protected float selectedWeaponLoadTime;

    /// <summary>
    /// World x/y the fighter eases toward, set by updateTarget.
    /// </summary>
    protected Vector2 target= new Vector2();
    protected Vector2 velocity= new Vector2();

    /// <summary>
    /// Movement box computed once in reset from the controller limits minus the offsets.
    /// </summary>
    protected float topLimit;
    protected float bottomLimit;
    protected float leftLimit;
    protected float rightLimit;

    /// <summary>
    /// Set by subclass init from the profile; each getter or fire method maps STANDARD, UPGRADE_1
    /// and UPGRADE_2 to the matching public value or config array.
    /// </summary>
    protected WeaponLevel bulletLoadTimeLevel;
    protected WeaponLevel bulletDamageLevel;
    protected WeaponLevel bulletCountLevel;

    protected WeaponLevel laserLoadTimeLevel;
    protected WeaponLevel laserDamageLevel;
    protected WeaponLevel laserCountLevel;

    protected WeaponLevel heatSeekerLoadTimeLevel;
    protected WeaponLevel heatSeekerDamageLevel;
    protected WeaponLevel heatSeekerCountLevel;

    protected WeaponLevel specialLoadTimeLevel;
    protected WeaponLevel specialDamageLevel;
    protected WeaponLevel specialCountLevel;

    /// <summary>
    /// While true, Update stops advancing the reload timer, so no weapon fires.
    /// </summary>
    protected bool buildingComposite;

    /// <summary>
    /// Hides all four mount pairs, resolves maxLife from the life table for this fighter's type at
    /// the profile's level and maxEnergy from the shared energy table, then stores life and energy
    /// as given, without clamping them to those maxima. profile must be non-null here because
    /// getEnergyLevel is called on it for every type.
    /// </summary>
    public virtual void init(ProfileData profile, int life, int energy) {
        blinkTime = 0;
        // Hiding every mount first leaves only the active weapon's pair visible after
        // initActiveWeapon.
        bulletLeft.gameObject.SetActive(false);
        bulletRight.gameObject.SetActive(false);

        laserLeft.gameObject.SetActive(false);
        laserRight.gameObject.SetActive(false);

        heatSeekerLeft.gameObject.SetActive(false);
        heatSeekerRight.gameObject.SetActive(false);

        specialLeft.gameObject.SetActive(false);
        specialRight.gameObject.SetActive(false);

        switch (type) {
            case FighterType.Vol105:
                maxLife = controller.gameData.volLifeLevels[profile.volLifeLevel];
                break;
            case FighterType.Avex241:
                maxLife = controller.gameData.avexLifeLevels[profile.avexLifeLevel];
                break;
            case FighterType.Sikorn312:
                maxLife = controller.gameData.sikornLifeLevels[profile.sikornLifeLevel];
                break;
            case FighterType.Destroyer401:
                maxLife = controller.gameData.destroyerLifeLevels[profile.destroyerLifeLevel];
                break;
        }
        maxEnergy = controller.gameData.energyLevels[profile.getEnergyLevel()];

        this.life = life;
        this.energy = energy;
        // This also raises weaponLoadTime to at least the load time, so the first active Update
        // fires at once.
        initActiveWeapon();
        buildingComposite = false;

        hitGO.SetActive(false);
    }

    public override void Update() {
        if (paused) {
            return;
        }
        updatePosition();
        // While shielded, every 0.2 s z shifts by 500: depths below -300 move up by 500 and others
        // move down, so z alternates between two depths, e.g. 0 → -500 → 0.
        if (shieldActive) {
            blinkTime += Time.deltaTime;
            if (blinkTime > 0.2f) {
                blinkTime -= 0.2f;
                if (myTransform.position.z < -300) {
                    Vector3 temp = myTransform.position;
                    temp.z = myTransform.position.z + 500;
                    myTransform.position = temp;
                } else {
                    Vector3 temp = myTransform.position;
                    temp.z = myTransform.position.z - 500;
                    myTransform.position = temp;
                }
            }
        }
        if (activeInGame) {
            if (shieldActive) {
                shieldTime -= Time.deltaTime;
                // When the shield expires, fixZ is turned back on and the fighter is returned to
                // its normal depth if the toggle left it shifted.
                if (shieldTime < 0) {
                    shieldActive = false;
                    fixZ = true;
                    if (myTransform.position.z < -300) {
                        Vector3 temp = myTransform.position;
                        temp.z = myTransform.position.z + 500;
                        myTransform.position = temp;
                    }
                }
            }
            if (hitActive) {
                hitTime -= Time.deltaTime;
                // The flash runs for hitTime seconds, set in hit, and is then hidden.
                if (hitTime <= 0) {
                    hitActive = false;
                    hitGO.SetActive(false);
                }
            }
            if (!buildingComposite) {
                weaponLoadTime += Time.deltaTime;
                // Subtracting the interval keeps the leftover time; e.g. with a load time of 0.5
                // and an accumulated 0.52, one volley fires and 0.02 carries over.
                if (weaponLoadTime > selectedWeaponLoadTime) {
                    weaponLoadTime -= selectedWeaponLoadTime;
                    fireSelectedWeapon();

                    // After a volley that leaves too little energy for another, the fighter falls
                    // back to bullets; switchWeapon does nothing if bullets are already active.
                    if (!canFireWeapon(activeWeapon)) {
                        switchWeapon(ActiveWeapon.BULLET);
                    }
                }
            }
        } else if (myTransform.position.z < -300) {
            Vector3 temp = myTransform.position;
            temp.z = myTransform.position.z + 500;
            myTransform.position = temp;
        }
    }

    /// <summary>
    /// Fetches the controller from the pool component and insets its limits to form the movement
    /// box, e.g. top limit 10 with verticalLimitOffset 1 gives topLimit 9. The weapon returns to
    /// bullets with an empty timer, which initActiveWeapon then raises to the bullet load time.
    /// </summary>
    public override void reset(InfoComponent original) {
        base.reset(original);
        controller = poolComponent.getController();
        topLimit = controller.getTopLimit() - verticalLimitOffset;
        bottomLimit = controller.getBottomLimit() + verticalLimitOffset;
        leftLimit = controller.getLeftLimit() + sideLimitOffset;
        rightLimit = controller.getRightLimit() - sideLimitOffset;
        weaponLoadTime = 0;
        activeWeapon = ActiveWeapon.BULLET;
        selectedWeaponLoadTime = getBulletLoadTime();
        initActiveWeapon();
        velocity.Set(0, 0);
        target.Set(0, 0);
        activeInGame = true;
    }

    /// <summary>
    /// Once cleared, the guarded controller calls below skip their display and effect updates.
    /// </summary>
    public override void clean() {
        controller = null;
    }

    public virtual void setBuildingComposite(bool buildingCompositeState) {
        buildingComposite = buildingCompositeState;
    }

    public virtual bool isBuildingComposite() {
        return buildingComposite;
    }

    /// <summary>
    /// Gives 3 s of shield; fixZ stays off until Update ends the shield, so the depth toggling is
    /// not undone in the meantime.
    /// </summary>
    public virtual void addShield() {
        shieldActive = true;
        shieldTime = 3;
        fixZ = false;
    }

    /// <summary>
    /// Same as hit with the life power-up check on.
    /// </summary>
    public virtual void hit(int damage) {
        hit(damage, true);
    }

    /// <summary>
    /// When life drops to zero or below, the overshoot becomes the damage passed to
    /// controller.checkLifePowerUp, e.g. life 30 hit by 50 gives -20, so 20 is passed and life is
    /// set to 0. If that check returns true, only the hit flash is shown. Otherwise the explosion
    /// spawns and the controller is told the fighter died.
    /// </summary>
    public virtual void hit(int damage, bool checkLifePowerUp) {
        life -= damage;
        if (life <= 0) {
            damage = -life;
            life = 0;
            // With no controller, or when the power-up check is skipped or returns false, the
            // death branch runs.
            if (controller && (checkLifePowerUp && controller.checkLifePowerUp(damage))) {
                if (!hitActive) {
                    hitActive = true;
                    hitTime = targetRadius;
                    hitGO.SetActive(true);
                }
            } else {
                // Only x and y are copied from the fighter; the explosion keeps the z it was
                // instantiated with.
                if (fighterExplosion) {
                    Transform fighterExplosionTransform = instantiate(fighterExplosion).transform;

                    Vector3 pos = fighterExplosionTransform.position;
                    pos.x = gameObject.transform.position.x;
                    fighterExplosionTransform.position = pos;

                    pos = fighterExplosionTransform.position;
                    pos.y = gameObject.transform.position.y;
                    fighterExplosionTransform.position = pos;
                }

                if (controller) {
                    controller.playFighterExplosionEffect();
                    controller.updateFighterLifeDisplay(0);
                    controller.fighterDied();
                }
            }
        } else {
            // The flash starts only when none is running, so hits within 0.1 s of each other do
            // not extend it.
            if (!hitActive) {
                hitActive = true;
                hitTime = targetRadius;
                hitGO.SetActive(true);
            }
            if (controller) {
                // 10% of life for life display low and alarm
                if (maxLife <= 250) {
                    if (life <= 25) {
                        controller.playLowLifeEffect();
                    }
                } else if (life <= maxLife * targetRadius) {
                    controller.playLowLifeEffect();
                }

                // The display receives a fraction, e.g. 150 of 400 gives 0.375.
                controller.updateFighterLifeDisplay(life * 1f / maxLife);
            }
        }
    }

    public virtual ActiveWeapon getActiveWeapon() {
        return activeWeapon;
    }

    public virtual float getLifePercentage() {
        // The multiplication by 1f forces float division; integer division would give 0 for any
        // life below maxLife.
        return life * 1f / maxLife;
    }

    public virtual int getLife() {
        return life;
    }

    public virtual int getMaxLife() {
        return maxLife;
    }

    public virtual float getEnergyPercentage() {
        return energy * 1f / maxEnergy;
    }

    public virtual int getEnergy() {
        return energy;
    }

    public virtual int getMaxEnergy() {
        return maxEnergy;
    }

    /// <summary>
    /// Clamps at maxLife but does not floor negative amounts at zero; the display is updated only
    /// when a controller is set.
    /// </summary>
    public virtual void addLife(int lifeToAdd) {
        life += lifeToAdd;
        if (life > maxLife) {
            life = maxLife;
        }
        if (controller) {
            controller.updateFighterLifeDisplay(life * 1f / maxLife);
        }
    }

    public virtual void addEnergy(int energyToAdd) {
        energy += energyToAdd;
        if (energy > maxEnergy) {
            energy = maxEnergy;
        }
        if (controller) {
            controller.updateFighterEnergyDisplay(energy * 1f / maxEnergy);
        }
    }

    /// <summary>
    /// Each power-up is forwarded to the matching controller method; without a controller, or for
    /// any other value, nothing happens.
    /// </summary>
    public virtual void powerUpTaken(PowerUP powerUp) {
        if (controller) {
            switch (powerUp) {
                case PowerUP.BOMB:
                    controller.addBomb();
                    break;
                case PowerUP.FLARES:
                    controller.addFlare();
                    break;
                case PowerUP.LIFE:
                    controller.addLife();
                    break;
                case PowerUP.ENERGY:
                    controller.addEnergy();
                    break;
                case PowerUP.ROCKET_RAIN:
                    controller.addRocketRain();
                    break;
                case PowerUP.PLASMA_BALLS:
                    controller.addPlasmaBalls();
                    break;
            }
        }
    }

    /// <summary>
    /// Energy is clamped to maxEnergy, and the upgrade points reach the controller only when one is
    /// set.
    /// </summary>
    public virtual void treasure(int treasureEnergy, int upgradePoints) {
        energy += treasureEnergy;
        if (energy > maxEnergy) {
            energy = maxEnergy;
        }
        if (controller) {
            controller.updateFighterEnergyDisplay(energy * 1f / maxEnergy);
            controller.addUpgradePoints(upgradePoints);
        }
    }

    /// <summary>
    /// Speed is the offset to the target divided by fighterTimeToTarget, capped at fighterSpeed.
    /// For example, an offset of (3,4) is 5 units and gives speed 33.3; an offset of (30,40) would
    /// give 333, so it is normalized and scaled to 100 in the same direction. Within 0.1 units
    /// (squared 0.01) the fighter does not move.
    /// </summary>
    public virtual void updatePosition() {
        velocity.x = target.x - myTransform.position.x;
        velocity.y = target.y - myTransform.position.y;

        if (velocity.sqrMagnitude > 0.01f) {
            velocity.x *= 1 / fighterTimeToTarget;
            velocity.y *= 1 / fighterTimeToTarget;
            if (velocity.sqrMagnitude > fighterSpeedSquared) {
                velocity.Normalize();
                velocity.x *= fighterSpeed;
                velocity.y *= fighterSpeed;
            }
            // x and y are written separately and z is left unchanged, so the shield's depth toggle
            // is preserved.
            Vector3 temp = myTransform.position;
            temp.x = myTransform.position.x + velocity.x * Time.deltaTime;
            myTransform.position = temp;
            temp = myTransform.position;
            temp.y = myTransform.position.y + velocity.y * Time.deltaTime;
            myTransform.position = temp;

            // Clamping applies only while active in game and only on frames when the fighter
            // moved.
            if (activeInGame) {
                if (myTransform.position.x < leftLimit) {
                    temp = myTransform.position;
                    temp.x = leftLimit;
                    myTransform.position = temp;
                } else if (myTransform.position.x > rightLimit) {
                    temp = myTransform.position;
                    temp.x = rightLimit;
                    myTransform.position = temp;
                }

                if (myTransform.position.y < bottomLimit) {
                    temp = myTransform.position;
                    temp.y = bottomLimit;
                    myTransform.position = temp;
                } else if (myTransform.position.y > topLimit) {
                    temp = myTransform.position;
                    temp.y = topLimit;
                    myTransform.position = temp;
                }
            }
        }
    }

    /// <summary>
    /// Only stores the point; the movement happens in the following Update calls.
    /// </summary>
    public virtual void updateTarget(float x, float y) {
        target.Set(x, y);
    }

    public virtual void setActiveInGame(bool activeInGameState) {
        activeInGame = activeInGameState;
    }

    public virtual bool isActiveInGame() {
        return activeInGame;
    }

    /// <summary>
    /// hit does not check this itself, so callers decide whether damage applies.
    /// </summary>
    public virtual bool acceptsDamage() {
        return activeInGame && !shieldActive;
    }

    /// <summary>
    /// Switches only to a different weapon that canFireWeapon allows, hiding the old mounts and
    /// showing the new ones through initActiveWeapon; otherwise nothing changes and it returns
    /// false.
    /// </summary>
    public virtual bool switchWeapon(ActiveWeapon newActiveWeapon) {
        if (activeWeapon != newActiveWeapon && canFireWeapon(newActiveWeapon)) {
            switch (activeWeapon) {
                case ActiveWeapon.BULLET:
                    bulletLeft.gameObject.SetActive(false);
                    bulletRight.gameObject.SetActive(false);
                    break;
                case ActiveWeapon.LASER:
                    laserLeft.gameObject.SetActive(false);
                    laserRight.gameObject.SetActive(false);
                    break;
                case ActiveWeapon.HEAT_SEEKER:
                    heatSeekerLeft.gameObject.SetActive(false);
                    heatSeekerRight.gameObject.SetActive(false);
                    break;
                case ActiveWeapon.SPECIAL:
                    specialLeft.gameObject.SetActive(false);
                    specialRight.gameObject.SetActive(false);
                    break;
            }

            activeWeapon = newActiveWeapon;

            initActiveWeapon();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Shows only the active weapon's mounts and never hides the others. The timer is raised to the
    /// new load time but never lowered, so a switch fires on the next frame; e.g. with a laser load
    /// time of 0.8 and a timer of 0.1, the timer becomes 0.8 and the next Update passes it.
    /// </summary>
    public virtual void initActiveWeapon() {
        switch (activeWeapon) {
            case ActiveWeapon.BULLET:
                bulletLeft.gameObject.SetActive(true);
                bulletRight.gameObject.SetActive(true);
                break;
            case ActiveWeapon.LASER:
                laserLeft.gameObject.SetActive(true);
                laserRight.gameObject.SetActive(true);
                break;
            case ActiveWeapon.HEAT_SEEKER:
                heatSeekerLeft.gameObject.SetActive(true);
                heatSeekerRight.gameObject.SetActive(true);
                break;
            case ActiveWeapon.SPECIAL:
                specialLeft.gameObject.SetActive(true);
                specialRight.gameObject.SetActive(true);
                break;
        }

        selectedWeaponLoadTime = getCurrentWeaponLoadTime();
        if (weaponLoadTime < selectedWeaponLoadTime) {
            weaponLoadTime = selectedWeaponLoadTime;
        }
    }

    /// <summary>
    /// The comparison is strict, so energy must exceed the cost; e.g. cost 10 with energy 10
    /// returns false. Bullets are always allowed, and unlisted values return false.
    /// </summary>
    public virtual bool canFireWeapon(ActiveWeapon weapon) {
        switch (weapon) {
            case ActiveWeapon.BULLET:
                return true;
            case ActiveWeapon.LASER:
                return laserEnergy < energy;
            case ActiveWeapon.HEAT_SEEKER:
                return heatSeekerEnergy < energy;
            case ActiveWeapon.SPECIAL:
                return specialEnergy < energy;
        }

        return false;
    }

    /// <summary>
    /// Falls back to 1 second for any unlisted weapon value.
    /// </summary>
    public virtual float getCurrentWeaponLoadTime() {
        switch (activeWeapon) {
            case ActiveWeapon.BULLET:
                return getBulletLoadTime();
            case ActiveWeapon.LASER:
                return getLaserLoadTime();
            case ActiveWeapon.HEAT_SEEKER:
                return getHeatSeekerLoadTime();
            case ActiveWeapon.SPECIAL:
                return getSpecialLoadTime();
        }

        return 1;
    }

    public virtual void fireSelectedWeapon() {
        switch (activeWeapon) {
            case ActiveWeapon.BULLET:
                fireBulletWeapon();
                break;
            case ActiveWeapon.LASER:
                fireLaserWeapon();
                break;
            case ActiveWeapon.HEAT_SEEKER:
                fireHeatSeekerWeapon();
                break;
            case ActiveWeapon.SPECIAL:
                fireSpecialWeapon();
                break;
        }
    }

    /// <summary>
    /// A level outside the three known values gives a 1 second load time; the damage getters return
    /// 0 in that case.
    /// </summary>
    public virtual float getBulletLoadTime() {
        switch (bulletLoadTimeLevel) {
            case WeaponLevel.STANDARD:
                return bulletLoadTime;
            case WeaponLevel.UPGRADE_1:
                return bulletLoadTimeUpgrade1;
            case WeaponLevel.UPGRADE_2:
                return bulletLoadTimeUpgrade2;
            default:
                return 1;
        }
    }

    public virtual int getBulletDamage() {
        switch (bulletDamageLevel) {
            case WeaponLevel.STANDARD:
                return bulletDamage;
            case WeaponLevel.UPGRADE_1:
                return bulletDamageUpgrade1;
            case WeaponLevel.UPGRADE_2:
                return bulletDamageUpgrade2;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Fires one bullet per config entry of the current count level. Bullets cost no energy, and
    /// when no array matches, neither the sound nor any bullet is produced.
    /// </summary>
    public virtual void fireBulletWeapon() {
        WeaponConfig[] configs = null;
        switch (bulletCountLevel) {
            case WeaponLevel.STANDARD:
                configs = bulletConfigs;
                break;
            case WeaponLevel.UPGRADE_1:
                configs = bulletConfigsUpgrage1;
                break;
            case WeaponLevel.UPGRADE_2:
                configs = bulletConfigsUpgrage2;
                break;
        }

        if (configs != null) {
            if (controller) {
                controller.playBulletEffect();
            }

            for (int i = 0; i < configs.Length; i++) {
                fireBullet(configs[i]);
            }
        }
    }

    /// <summary>
    /// Each bullet starts at the fighter's position and takes the damage value current at the
    /// moment of firing.
    /// </summary>
    public virtual void fireBullet(WeaponConfig config) {
        GameObject go = instantiate(bullet);
        BulletInfo bulletInfo = (BulletInfo) go.GetComponent(typeof(BulletInfo));
        bulletInfo.init(getBulletDamage(), myTransform.position, config);
    }

    public virtual float getLaserLoadTime() {
        switch (laserLoadTimeLevel) {
            case WeaponLevel.STANDARD:
                return laserLoadTime;
            case WeaponLevel.UPGRADE_1:
                return laserLoadTimeUpgrade1;
            case WeaponLevel.UPGRADE_2:
                return laserLoadTimeUpgrade2;
            default:
                return 1;
        }
    }

    public virtual int getLaserDamage() {
        switch (laserDamageLevel) {
            case WeaponLevel.STANDARD:
                return laserDamage;
            case WeaponLevel.UPGRADE_1:
                return laserDamageUpgrade1;
            case WeaponLevel.UPGRADE_2:
                return laserDamageUpgrade2;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Energy is paid once per volley, not once per projectile; e.g. energy 50 with cost 10 and
    /// three configs leaves 40.
    /// </summary>
    public virtual void fireLaserWeapon() {
        WeaponConfig[] configs = null;
        switch (laserCountLevel) {
            case WeaponLevel.STANDARD:
                configs = laserConfigs;
                break;
            case WeaponLevel.UPGRADE_1:
                configs = laserConfigsUpgrage1;
                break;
            case WeaponLevel.UPGRADE_2:
                configs = laserConfigsUpgrage2;
                break;
        }

        if (configs != null) {
            if (controller) {
                controller.playLaserEffect();
            }

            energy -= laserEnergy;
            controller.updateFighterEnergyDisplay(energy * 1f / maxEnergy);
            for (int i = 0; i < configs.Length; i++) {
                fireLaser(configs[i]);
            }
        }
    }

    /// <summary>
    /// Returns the spawned component so callers can adjust it further.
    /// </summary>
    public virtual WeaponInfo fireLaser(WeaponConfig config) {
        GameObject go = instantiate(laser);
        LaserInfo laserInfo = (LaserInfo) go.GetComponent(typeof(LaserInfo));
        laserInfo.init(getLaserDamage(), myTransform.position, config);

        return laserInfo;
    }

    public virtual float getHeatSeekerLoadTime() {
        switch (heatSeekerLoadTimeLevel) {
            case WeaponLevel.STANDARD:
                return heatSeekerLoadTime;
            case WeaponLevel.UPGRADE_1:
                return heatSeekerLoadTimeUpgrade1;
            case WeaponLevel.UPGRADE_2:
                return heatSeekerLoadTimeUpgrade2;
            default:
                return 1;
        }
    }

    public virtual int getHeatSeekerDamage() {
        switch (heatSeekerDamageLevel) {
            case WeaponLevel.STANDARD:
                return heatSeekerDamage;
            case WeaponLevel.UPGRADE_1:
                return heatSeekerDamageUpgrade1;
            case WeaponLevel.UPGRADE_2:
                return heatSeekerDamageUpgrade2;
            default:
                return 0;
        }
    }

    public virtual void fireHeatSeekerWeapon() {
        WeaponConfig[] configs = null;
        switch (heatSeekerCountLevel) {
            case WeaponLevel.STANDARD:
                configs = heatSeakerConfigs;
                break;
            case WeaponLevel.UPGRADE_1:
                configs = heatSeakerUpgrade1Configs;
                break;
            case WeaponLevel.UPGRADE_2:
                configs = heatSeakerUpgrade2Configs;
                break;
        }

        if (configs != null) {
            if (controller) {
                controller.playHeatSeekerEffect();
            }

            // As with lasers, the energy cost is paid once for the whole volley.
            energy -= heatSeekerEnergy;
            controller.updateFighterEnergyDisplay(energy * 1f / maxEnergy);
            for (int i = 0; i < configs.Length; i++) {
                fireHeatSeeker(configs[i]);
            }
        }
    }

    public virtual WeaponInfo fireHeatSeeker(WeaponConfig config) {
        GameObject go = instantiate(heatSeeker);
        HeatSeekerInfo heatSeekerInfo = (HeatSeekerInfo) go.GetComponent(typeof(HeatSeekerInfo));
        heatSeekerInfo.init(getHeatSeekerDamage(), myTransform.position, config);

        return heatSeekerInfo;
    }

    public virtual float getSpecialLoadTime() {
        switch (specialLoadTimeLevel) {
            case WeaponLevel.STANDARD:
                return specialLoadTime;
            case WeaponLevel.UPGRADE_1:
                return specialLoadTimeUpgrade1;
            case WeaponLevel.UPGRADE_2:
                return specialLoadTimeUpgrade2;
            default:
                return 1;
        }
    }

    public virtual int getSpecialDamage() {
        switch (specialDamageLevel) {
            case WeaponLevel.STANDARD:
                return specialDamage;
            case WeaponLevel.UPGRADE_1:
                return specialDamageUpgrade1;
            case WeaponLevel.UPGRADE_2:
                return specialDamageUpgrade2;
            default:
                return 0;
        }
    }

    public virtual void fireSpecialWeapon() {
        WeaponConfig[] configs = null;
        switch (specialCountLevel) {
            case WeaponLevel.STANDARD:
                configs = specialConfigs;
                break;
            case WeaponLevel.UPGRADE_1:
                configs = specialConfigsUpgrage1;
                break;
            case WeaponLevel.UPGRADE_2:
                configs = specialConfigsUpgrage2;
                break;
        }

        if (configs != null) {
            if (controller) {
                controller.playSpecialEffect();
            }

            energy -= specialEnergy;
            controller.updateFighterEnergyDisplay(energy * 1f / maxEnergy);
            for (int i = 0; i < configs.Length; i++) {
                fireSpecial(configs[i]);
            }
        }
    }

    /// <summary>
    /// Looks up the WeaponInfo component, so the special prefab may carry any WeaponInfo-derived
    /// component.
    /// </summary>
    public virtual WeaponInfo fireSpecial(WeaponConfig config) {
        GameObject go = instantiate(special);
        WeaponInfo weaponInfo = (WeaponInfo) go.GetComponent(typeof(WeaponInfo));
        weaponInfo.init(getSpecialDamage(), myTransform.position, config);

        return weaponInfo;
    }
}
