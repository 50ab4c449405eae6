/*
 * Implements the animated steps of an upgrade menu as generator state machines: unlocking a
 * fighter or weapon, locking a fighter or weapon, opening the life and energy panels, and choosing
 * a weapon. Each generator class only stores its arguments and hands out a fresh enumerator, and
 * that enumerator's MoveNext is the coroutine body. The first pass dismisses help, honours
 * ignoreInput, changes the profile, fills the owning menu's shared menuMoveInfos array and yields
 * the Coroutine returned by moveMenus, so the caller waits for the slide. Later passes resume
 * through the switch on _state, destroy or rebuild panels, set menu.state and refresh the points
 * display. State 1 is the finished state in every enumerator.
 */
using System;
using UnityEngine;

public partial class TotalUpgradeMenu : LevelMenuInfo
{
    /// <summary>
    /// Enumerable wrapper for the unlock coroutine. It captures the points to spend and the owning
    /// menu, so each call to GetEnumerator starts a new, independent run from the first step.
    /// </summary>
    [Serializable]
    internal sealed class UnlockGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal int usedUpgradePoints;
        internal TotalUpgradeMenu menu;

        public UnlockGenerator(int usedUpgradePoints, TotalUpgradeMenu menu)
        {
            this.usedUpgradePoints = usedUpgradePoints;
            this.menu = menu;
        }

        /// <summary>
        /// The stored arguments are copied into a new enumerator, so enumerating twice runs the
        /// whole unlock sequence twice.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
            => new TotalUpgradeMenu.UnlockGenerator.UnlockEnumerator(this.usedUpgradePoints, this.menu);

        /// <summary>
        /// Coroutine body for unlocking. The first MoveNext spends points on whichever locked panel
        /// is showing. The resumed pass tidies up and returns to the matching select state.
        /// </summary>
        [Serializable]
        internal sealed class UnlockEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Holds the selection as it was before the Vol105 substitution below. It is passed to
            /// openWeaponsMenu, so that call still receives the original fighter.
            /// </summary>
            internal FighterType previousFighter;

            internal ActiveWeapon previousWeapon;

            internal int usedUpgradePoints;

            internal TotalUpgradeMenu menu;

            public UnlockEnumerator(int usedUpgradePoints, TotalUpgradeMenu menu)
            {
                this.usedUpgradePoints = usedUpgradePoints;
                this.menu = menu;
            }

            public override bool MoveNext()
            {
                // Resume point. _state is set by Yield and YieldDefault. Any value not listed
                // here, including the starting one, runs the opening step below the switch.
                switch (this._state)
                {
                    // State 1 means the run has already finished, so further MoveNext calls report
                    // no more items.
                    case 1:
                        return false;
                    case 2:
                        // Runs after the fighter slide has finished. The weapon menus are cleared
                        // before openWeaponsMenu builds new ones, and input returns to fighter
                        // selection with ledsOn(0) on the fighters menu.
                        this.menu.cleanWeaponSelectMenus();
                        this.menu.state = MenuState.FIGHTER_SELECT;
                        this.menu.fightersMenu.ledsOn(0);
                        this.previousFighter = this.menu.selectedFighter;
                        // Example: if the unlocked fighter was Vol105, selectedFighter becomes
                        // SkyChaser while openWeaponsMenu still receives Vol105 through
                        // previousFighter. Any other fighter is left as it is.
                        this.menu.selectedFighter = this.menu.selectedFighter == FighterType.Vol105 ? FighterType.SkyChaser : this.menu.selectedFighter;
                        // The coroutine is started, not yielded, so this enumerator ends right
                        // away while the weapons menu opens on its own.
                        this.menu.StartCoroutine_Auto(this.menu.openWeaponsMenu(this.previousFighter));
                        return this.updatePoints();
                    case 3:
                        // Runs after the weapon slide has finished. The locked panel is destroyed
                        // and the reference cleared, so later truth checks on weaponLockedMenu are
                        // false.
                        this.menu.weaponLockedMenu.destroy();
                        this.menu.weaponLockedMenu = null;
                        this.menu.state = MenuState.WEAPON_SELECT;
                        this.previousWeapon = this.menu.selectedWeapon;
                        // Same substitution for weapons: BULLET becomes MISSILE in selectedWeapon,
                        // but openWeaponUpgradeMenu gets BULLET through previousWeapon.
                        this.menu.selectedWeapon = this.menu.selectedWeapon == ActiveWeapon.BULLET ? ActiveWeapon.MISSILE : this.menu.selectedWeapon;
                        this.menu.StartCoroutine_Auto(this.menu.openWeaponUpgradeMenu(this.previousWeapon));
                        return this.updatePoints();
                }

                // Help is closed before the ignoreInput check, so it is dismissed even when the
                // request itself is then ignored.
                if (this.menu.helpDisplayed)
                    this.menu.displayHelp(false);

                // Returning false without yielding ends the coroutine at once, with no effect, no
                // profile change and no state change.
                if (this.menu.ignoreInput)
                    return false;

                this.menu.controller.playUpgradeEffect();
                // A UnityEngine.Object converts to true only when the reference is set and the
                // object is not destroyed. So the fighter-unlock path runs when a locked-fighter
                // panel is showing, and it is checked before the weapon panel.
                if (this.menu.spacecraftLockedMenu)
                {
                    this.menu.controller.setFighterUnlocked();
                    // The profile is changed before the slide starts, so the points display
                    // refreshed at the end reads the profile after the change.
                    this.menu.profile.unlockFighter(this.menu.selectedFighter, this.usedUpgradePoints);
                    // menuMoveInfos is an array shared on the menu. Slots 0 to n-1 are filled here
                    // and n is passed to moveMenus, so the count must match the slots set. Here
                    // the weapon select menu gets a larger deltaY (-15) than the other two (-5).
                    this.menu.menuMoveInfos[0].menuInfo = this.menu;
                    this.menu.menuMoveInfos[0].deltaY = -5f;
                    this.menu.menuMoveInfos[0].time = 0.5f;
                    this.menu.menuMoveInfos[1].menuInfo = this.menu.fightersMenu;
                    this.menu.menuMoveInfos[1].deltaY = -5f;
                    this.menu.menuMoveInfos[1].time = 0.5f;
                    this.menu.menuMoveInfos[2].menuInfo = this.menu.getWeaponSelectMenu();
                    this.menu.menuMoveInfos[2].deltaY = -15f;
                    this.menu.menuMoveInfos[2].time = 0.5f;
                    // Yield records 2 as the resume state and the slide's Coroutine as the current
                    // value. When run by Unity, the next MoveNext comes only after that coroutine
                    // ends.
                    return this.Yield(2, this.menu.StartCoroutine_Auto(this.menu.moveMenus(3)));
                }

                // Weapon unlock follows the same pattern with a fourth slot, the locked-weapon
                // panel itself, which moves further (-10) than the others (-5).
                if (this.menu.weaponLockedMenu)
                {
                    this.menu.profile.unlockWeapon(this.menu.selectedFighter, this.menu.selectedWeapon, this.usedUpgradePoints);
                    this.menu.menuMoveInfos[0].menuInfo = this.menu;
                    this.menu.menuMoveInfos[0].deltaY = -5f;
                    this.menu.menuMoveInfos[0].time = 0.5f;
                    this.menu.menuMoveInfos[1].menuInfo = this.menu.fightersMenu;
                    this.menu.menuMoveInfos[1].deltaY = -5f;
                    this.menu.menuMoveInfos[1].time = 0.5f;
                    this.menu.menuMoveInfos[2].menuInfo = this.menu.getWeaponSelectMenu();
                    this.menu.menuMoveInfos[2].deltaY = -5f;
                    this.menu.menuMoveInfos[2].time = 0.5f;
                    this.menu.menuMoveInfos[3].menuInfo = this.menu.weaponLockedMenu;
                    this.menu.menuMoveInfos[3].deltaY = -10f;
                    this.menu.menuMoveInfos[3].time = 0.5f;
                    return this.Yield(3, this.menu.StartCoroutine_Auto(this.menu.moveMenus(4)));
                }

                // With neither panel showing, nothing is unlocked and only the points display is
                // refreshed.
                return this.updatePoints();
            }

            /// <summary>
            /// Shared final step. It redraws the profile's upgrade points centred, sets the state
            /// to 1 via YieldDefault and returns false, so this call yields nothing and the run
            /// ends.
            /// </summary>
            private bool updatePoints()
            {
                this.menu.numberInfo.setNumber(this.menu.profile.upgradePoints, NumberAlign.CENTER, 1f);
                this.YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Enumerable wrapper for locking the selected fighter. It captures the points value and the
    /// menu for each new run.
    /// </summary>
    [Serializable]
    internal sealed class LockFighterGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal int usedUpgradePoints;

        internal TotalUpgradeMenu menu;

        public LockFighterGenerator(int usedUpgradePoints, TotalUpgradeMenu menu)
        {
            this.usedUpgradePoints = usedUpgradePoints;
            this.menu = menu;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
            => new TotalUpgradeMenu.LockFighterGenerator.LockFighterEnumerator(this.usedUpgradePoints, this.menu);

        /// <summary>
        /// Locks the fighter in one pass and slides the whole stack, including the sell menu, down.
        /// It then removes the sell menu and returns to fighter selection.
        /// </summary>
        [Serializable]
        internal sealed class LockFighterEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal int usedUpgradePoints;

            internal TotalUpgradeMenu menu;

            public LockFighterEnumerator(int usedUpgradePoints, TotalUpgradeMenu menu)
            {
                this.usedUpgradePoints = usedUpgradePoints;
                this.menu = menu;
            }

            /// <summary>
            /// The first pass does the guards, the profile change and the slide setup. State 2 is
            /// the only resume step.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Runs after the slide ends. The weapon menus and the sell menu are
                        // removed so only the fighter list remains, and the points count is
                        // redrawn from the profile after the lock.
                        this.menu.cleanWeaponSelectMenus();
                        this.menu.sellMenu.destroy();
                        this.menu.sellMenu = null;
                        this.menu.state = MenuState.FIGHTER_SELECT;
                        this.menu.fightersMenu.ledsOn(0);
                        this.menu.numberInfo.setNumber(this.menu.profile.upgradePoints, NumberAlign.CENTER, 1f);
                        this.YieldDefault(1);
                        return false;
                }

                if (this.menu.helpDisplayed)
                    this.menu.displayHelp(false);

                if (this.menu.ignoreInput)
                    return false;

                this.menu.controller.playUpgradeEffect();
                // The profile is changed before the slide starts; the resumed pass only rebuilds
                // the view.
                this.menu.profile.lockFighter(this.menu.selectedFighter, this.usedUpgradePoints);
                this.menu.menuMoveInfos[0].menuInfo = this.menu;
                this.menu.menuMoveInfos[0].deltaY = -10f;
                this.menu.menuMoveInfos[0].time = 0.5f;
                // The weapon select menu slides twice as far (-20) as the main and fighters menus
                // (-10); its LEDs are reset with ledsOn(0) just before it is added to slot 2.
                this.menu.menuMoveInfos[1].menuInfo = this.menu.fightersMenu;
                this.menu.menuMoveInfos[1].deltaY = -10f;
                this.menu.menuMoveInfos[1].time = 0.5f;
                ((GeneralWeaponsMenu)this.menu.getWeaponSelectMenu()).ledsOn(0);
                this.menu.menuMoveInfos[2].menuInfo = this.menu.getWeaponSelectMenu();
                this.menu.menuMoveInfos[2].deltaY = -20f;
                this.menu.menuMoveInfos[2].time = 0.5f;
                // Slot 3 carries sellMenu down. It is destroyed in the resumed pass once the
                // four-panel slide has finished.
                this.menu.menuMoveInfos[3].menuInfo = this.menu.sellMenu;
                this.menu.menuMoveInfos[3].deltaY = -10f;
                this.menu.menuMoveInfos[3].time = 0.5f;
                return this.Yield(2, this.menu.StartCoroutine_Auto(this.menu.moveMenus(4)));
            }
        }
    }

    /// <summary>
    /// Enumerable wrapper for locking one weapon of the selected fighter. The weapon is passed in
    /// rather than read from selectedWeapon.
    /// </summary>
    [Serializable]
    internal sealed class LockWeaponGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal int usedUpgradePoints;

        internal ActiveWeapon weapon;

        internal TotalUpgradeMenu menu;

        public LockWeaponGenerator(int usedUpgradePoints, ActiveWeapon weapon, TotalUpgradeMenu menu)
        {
            this.usedUpgradePoints = usedUpgradePoints;
            this.weapon = weapon;
            this.menu = menu;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
            => new TotalUpgradeMenu.LockWeaponGenerator.LockWeaponEnumerator(this.usedUpgradePoints, this.weapon, this.menu);

        /// <summary>
        /// Locks the weapon, then takes one of two paths. If there is still sell data, it rebuilds
        /// the sell menu in place; if nothing is left to list, it slides the menus down and removes
        /// the sell menu.
        /// </summary>
        [Serializable]
        internal sealed class LockWeaponEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Data built for the selected fighter after the lock; its count decides which branch
            /// runs.
            /// </summary>
            internal FighterSellData sellData;

            internal float sellMenuY;

            /// <summary>
            /// Vector3 is a struct and transform.position returns a copy. So the position is copied
            /// to a field, its y changed, and the whole value written back.
            /// </summary>
            internal UnityEngine.Vector3 sellMenuPosition;

            internal int usedUpgradePoints;

            internal ActiveWeapon weapon;

            internal TotalUpgradeMenu menu;

            public LockWeaponEnumerator(int usedUpgradePoints, ActiveWeapon weapon, TotalUpgradeMenu menu)
            {
                this.usedUpgradePoints = usedUpgradePoints;
                this.weapon = weapon;
                this.menu = menu;
            }

            /// <summary>
            /// Same opening guards as the other enumerators. State 2 is reached only from the slide
            /// path.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Reached only from the empty-sell-data branch, after the slide has taken
                        // the sell menu down.
                        this.menu.sellMenu.destroy();
                        this.menu.sellMenu = null;
                        return this.updatePoints();
                }

                if (this.menu.helpDisplayed)
                    this.menu.displayHelp(false);

                if (this.menu.ignoreInput)
                    return false;

                this.menu.controller.playUpgradeEffect();
                // The profile is updated before sellData is built, so createFighterSellData sees
                // the weapon already locked.
                this.menu.profile.lockWeapon(this.menu.selectedFighter, this.weapon, this.usedUpgradePoints);
                this.sellData = this.menu.createFighterSellData(this.menu.selectedFighter);
                // Example: if sellData.count is 2, the old sell menu is replaced by a new instance
                // holding that data and placed at y = -15 without animation. If the count is 0,
                // the path below slides it away.
                if (this.sellData.count > 0)
                {
                    this.menu.sellMenu.destroy();
                    this.menu.sellMenu = null;
                    // The new instance comes from the sellMenuGO prefab, and init links it to this
                    // menu and the new sell data.
                    this.menu.sellMenu = (SellMenu)this.menu.instantiate(this.menu.sellMenuGO).GetComponent(typeof(SellMenu));
                    this.menu.sellMenu.init(this.menu, this.sellData);
                    // The height is set directly, so this path makes no moveMenus call and no
                    // yield.
                    this.sellMenuY = -15f;
                    this.sellMenuPosition = this.menu.sellMenu.transform.position;
                    this.sellMenuPosition.y = this.sellMenuY;
                    this.menu.sellMenu.transform.position = this.sellMenuPosition;
                    return this.updatePoints();
                }

                // No items remain to list. Four panels slide down, the sell menu farthest (-10),
                // and state 2 destroys it afterwards.
                this.menu.menuMoveInfos[0].menuInfo = this.menu;
                this.menu.menuMoveInfos[0].deltaY = -5f;
                this.menu.menuMoveInfos[0].time = 0.5f;
                this.menu.menuMoveInfos[1].menuInfo = this.menu.fightersMenu;
                this.menu.menuMoveInfos[1].deltaY = -5f;
                this.menu.menuMoveInfos[1].time = 0.5f;
                this.menu.menuMoveInfos[2].menuInfo = this.menu.getWeaponSelectMenu();
                this.menu.menuMoveInfos[2].deltaY = -5f;
                this.menu.menuMoveInfos[2].time = 0.5f;
                this.menu.menuMoveInfos[3].menuInfo = this.menu.sellMenu;
                this.menu.menuMoveInfos[3].deltaY = -10f;
                this.menu.menuMoveInfos[3].time = 0.5f;
                return this.Yield(2, this.menu.StartCoroutine_Auto(this.menu.moveMenus(4)));
            }

            /// <summary>
            /// Same ending as in UnlockEnumerator: redraw the points, set state 1 and return false.
            /// </summary>
            private bool updatePoints()
            {
                this.menu.numberInfo.setNumber(this.menu.profile.upgradePoints, NumberAlign.CENTER, 1f);
                this.YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Enumerable wrapper for opening the life and energy panels; it needs only the menu.
    /// </summary>
    [Serializable]
    internal sealed class OpenVitalsGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal TotalUpgradeMenu menu;

        public OpenVitalsGenerator(TotalUpgradeMenu menu)
        {
            this.menu = menu;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
            => new TotalUpgradeMenu.OpenVitalsGenerator.OpenVitalsEnumerator(this.menu);

        /// <summary>
        /// Opens the vitals panels from the weapon select or weapon locked state. It slides the
        /// current panels aside and brings lifeMenu and energyMenu up.
        /// </summary>
        [Serializable]
        internal sealed class OpenVitalsEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// menu.state as read at the start of the first pass. Only WEAPON_SELECT and
            /// WEAPON_LOCKED lead to a slide; any other value falls through to finish with nothing
            /// changed.
            /// </summary>
            internal MenuState currentState;

            internal float lifeMenuY;

            internal UnityEngine.Vector3 lifeMenuPosition;

            internal float energyMenuY;

            internal UnityEngine.Vector3 energyMenuPosition;

            internal float sellLifeMenuY;

            internal UnityEngine.Vector3 sellLifeMenuPosition;

            internal float sellEnergyMenuY;

            internal UnityEngine.Vector3 sellEnergyMenuPosition;

            internal float lockedLifeMenuY;

            internal UnityEngine.Vector3 lockedLifeMenuPosition;

            internal float lockedEnergyMenuY;

            internal UnityEngine.Vector3 lockedEnergyMenuPosition;

            internal TotalUpgradeMenu menu;

            public OpenVitalsEnumerator(TotalUpgradeMenu menu)
            {
                this.menu = menu;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        // menu.state changes only after the slide has finished, so during the
                        // animation the menu still reports the old state.
                        this.menu.state = MenuState.VITALS_UPGRADE;
                        return this.finish();
                    case 3:
                        // Second slide of the sell-menu path. With the other panels moved aside,
                        // the life and energy panels rise by 25 and state 4 then sets
                        // VITALS_UPGRADE.
                        this.menu.menuMoveInfos[0].menuInfo = this.menu.lifeMenu;
                        this.menu.menuMoveInfos[0].deltaY = 25f;
                        this.menu.menuMoveInfos[0].time = 0.5f;
                        this.menu.menuMoveInfos[1].menuInfo = this.menu.energyMenu;
                        this.menu.menuMoveInfos[1].deltaY = 25f;
                        this.menu.menuMoveInfos[1].time = 0.5f;
                        return this.Yield(4, this.menu.StartCoroutine_Auto(this.menu.moveMenus(2)));
                    case 4:
                        this.menu.state = MenuState.VITALS_UPGRADE;
                        return this.finish();
                    case 5:
                        // Second stage of the locked path. The locked panel, already slid down, is
                        // destroyed, and only now are the vitals panels created.
                        this.menu.weaponLockedMenu.destroy();
                        this.menu.weaponLockedMenu = null;
                        this.menu.initVitalsMenus();
                        // Start heights of -25 and -35 with the same deltaY of 25 keep the two
                        // panels 10 units apart during and after the slide. The same pairs are
                        // used on the select paths.
                        this.lockedLifeMenuY = -25f;
                        this.lockedLifeMenuPosition = this.menu.lifeMenu.transform.position;
                        this.lockedLifeMenuPosition.y = this.lockedLifeMenuY;
                        this.menu.lifeMenu.transform.position = this.lockedLifeMenuPosition;
                        this.menu.menuMoveInfos[0].menuInfo = this.menu.lifeMenu;
                        this.menu.menuMoveInfos[0].deltaY = 25f;
                        this.menu.menuMoveInfos[0].time = 0.5f;
                        this.lockedEnergyMenuY = -35f;
                        this.lockedEnergyMenuPosition = this.menu.energyMenu.transform.position;
                        this.lockedEnergyMenuPosition.y = this.lockedEnergyMenuY;
                        this.menu.energyMenu.transform.position = this.lockedEnergyMenuPosition;
                        this.menu.menuMoveInfos[1].menuInfo = this.menu.energyMenu;
                        this.menu.menuMoveInfos[1].deltaY = 25f;
                        this.menu.menuMoveInfos[1].time = 0.5f;
                        return this.Yield(6, this.menu.StartCoroutine_Auto(this.menu.moveMenus(2)));
                    case 6:
                        this.menu.state = MenuState.VITALS_UPGRADE;
                        return this.finish();
                }

                if (this.menu.helpDisplayed)
                    this.menu.displayHelp(false);

                if (this.menu.ignoreInput)
                    return false;

                this.currentState = this.menu.state;
                if (this.currentState == MenuState.WEAPON_SELECT)
                {
                    // On this path the vitals panels are built before the branch, so both the sell
                    // and no-sell cases can position them.
                    this.menu.initVitalsMenus();
                    if (this.menu.sellMenu == null)
                    {
                        // No sell menu: one four-panel slide moves the fighters up 10 and the
                        // weapon select menu up 20 while the vitals panels rise 25 from their
                        // start heights. State 2 then marks VITALS_UPGRADE.
                        this.menu.menuMoveInfos[0].menuInfo = this.menu.fightersMenu;
                        this.menu.menuMoveInfos[0].deltaY = 10f;
                        this.menu.menuMoveInfos[0].time = 0.5f;
                        this.menu.menuMoveInfos[1].menuInfo = this.menu.getWeaponSelectMenu();
                        this.menu.menuMoveInfos[1].deltaY = 20f;
                        this.menu.menuMoveInfos[1].time = 0.5f;
                        this.lifeMenuY = -25f;
                        this.lifeMenuPosition = this.menu.lifeMenu.transform.position;
                        this.lifeMenuPosition.y = this.lifeMenuY;
                        this.menu.lifeMenu.transform.position = this.lifeMenuPosition;
                        this.menu.menuMoveInfos[2].menuInfo = this.menu.lifeMenu;
                        this.menu.menuMoveInfos[2].deltaY = 25f;
                        this.menu.menuMoveInfos[2].time = 0.5f;
                        this.energyMenuY = -35f;
                        this.energyMenuPosition = this.menu.energyMenu.transform.position;
                        this.energyMenuPosition.y = this.energyMenuY;
                        this.menu.energyMenu.transform.position = this.energyMenuPosition;
                        this.menu.menuMoveInfos[3].menuInfo = this.menu.energyMenu;
                        this.menu.menuMoveInfos[3].deltaY = 25f;
                        this.menu.menuMoveInfos[3].time = 0.5f;
                        return this.Yield(2, this.menu.StartCoroutine_Auto(this.menu.moveMenus(4)));
                    }

                    // Sell menu present: the vitals panels are placed now, but the first slide
                    // moves only the four existing panels, with the sell menu rising 25. State 3
                    // raises the vitals panels in a second slide, and state 4 sets the state.
                    this.sellLifeMenuY = -25f;
                    this.sellLifeMenuPosition = this.menu.lifeMenu.transform.position;
                    this.sellLifeMenuPosition.y = this.sellLifeMenuY;
                    this.menu.lifeMenu.transform.position = this.sellLifeMenuPosition;
                    this.sellEnergyMenuY = -35f;
                    this.sellEnergyMenuPosition = this.menu.energyMenu.transform.position;
                    this.sellEnergyMenuPosition.y = this.sellEnergyMenuY;
                    this.menu.energyMenu.transform.position = this.sellEnergyMenuPosition;
                    this.menu.menuMoveInfos[0].menuInfo = this.menu;
                    this.menu.menuMoveInfos[0].deltaY = -5f;
                    this.menu.menuMoveInfos[0].time = 0.5f;
                    this.menu.menuMoveInfos[1].menuInfo = this.menu.fightersMenu;
                    this.menu.menuMoveInfos[1].deltaY = 5f;
                    this.menu.menuMoveInfos[1].time = 0.5f;
                    this.menu.menuMoveInfos[2].menuInfo = this.menu.getWeaponSelectMenu();
                    this.menu.menuMoveInfos[2].deltaY = 15f;
                    this.menu.menuMoveInfos[2].time = 0.5f;
                    this.menu.menuMoveInfos[3].menuInfo = this.menu.sellMenu;
                    this.menu.menuMoveInfos[3].deltaY = 25f;
                    this.menu.menuMoveInfos[3].time = 0.5f;
                    return this.Yield(3, this.menu.StartCoroutine_Auto(this.menu.moveMenus(4)));
                }

                if (this.currentState == MenuState.WEAPON_LOCKED)
                {
                    // Locked weapon: the locked panel moves down 10 while the others shift. State
                    // 5 then destroys it and builds the vitals panels.
                    this.menu.menuMoveInfos[0].menuInfo = this.menu;
                    this.menu.menuMoveInfos[0].deltaY = -5f;
                    this.menu.menuMoveInfos[0].time = 0.5f;
                    this.menu.menuMoveInfos[1].menuInfo = this.menu.fightersMenu;
                    this.menu.menuMoveInfos[1].deltaY = 5f;
                    this.menu.menuMoveInfos[1].time = 0.5f;
                    this.menu.menuMoveInfos[2].menuInfo = this.menu.getWeaponSelectMenu();
                    this.menu.menuMoveInfos[2].deltaY = 15f;
                    this.menu.menuMoveInfos[2].time = 0.5f;
                    this.menu.menuMoveInfos[3].menuInfo = this.menu.weaponLockedMenu;
                    this.menu.menuMoveInfos[3].deltaY = -10f;
                    this.menu.menuMoveInfos[3].time = 0.5f;
                    return this.Yield(5, this.menu.StartCoroutine_Auto(this.menu.moveMenus(4)));
                }

                return this.finish();
            }

            /// <summary>
            /// Ends the run: YieldDefault sets state 1, and the false return means nothing is
            /// yielded.
            /// </summary>
            private bool finish()
            {
                this.YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Enumerable wrapper for choosing a weapon; each run captures the weapon and the menu.
    /// </summary>
    [Serializable]
    internal sealed class SelectWeaponGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal ActiveWeapon weapon;

        internal TotalUpgradeMenu menu;

        public SelectWeaponGenerator(ActiveWeapon weapon, TotalUpgradeMenu menu)
        {
            this.weapon = weapon;
            this.menu = menu;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
            => new TotalUpgradeMenu.SelectWeaponGenerator.SelectWeaponEnumerator(this.weapon, this.menu);

        /// <summary>
        /// Handles choosing a weapon from the select state, or switching weapons while a locked
        /// panel shows. It picks a path by whether the upgrade set or the locked panel is built for
        /// the weapon, and whether a sell menu is up. It chains one to three slides before leaving
        /// the state at WEAPON_UPGRADE or WEAPON_LOCKED.
        /// </summary>
        [Serializable]
        internal sealed class SelectWeaponEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal MenuState currentState;

            internal float warheadMenuY;

            internal UnityEngine.Vector3 warheadMenuPosition;

            internal float propellantMenuY;

            internal UnityEngine.Vector3 propellantMenuPosition;

            internal float loadBoosterMenuY;

            internal UnityEngine.Vector3 loadBoosterMenuPosition;

            /// <summary>
            /// Separate height fields serve three uses: the locked panel with no sell menu, the
            /// locked panel behind the sell menu, and the rebuilt panel. Each is set to -25 before
            /// a slide of +10.
            /// </summary>
            internal float lockedMenuY;

            internal UnityEngine.Vector3 lockedMenuPosition;

            internal float lockedMenuBehindSellY;

            internal UnityEngine.Vector3 lockedMenuBehindSellPosition;

            internal float newLockedMenuY;

            internal UnityEngine.Vector3 newLockedMenuPosition;

            internal float unlockedWarheadMenuY;

            internal UnityEngine.Vector3 unlockedWarheadMenuPosition;

            internal float unlockedPropellantMenuY;

            internal UnityEngine.Vector3 unlockedPropellantMenuPosition;

            internal float unlockedLoadBoosterMenuY;

            internal UnityEngine.Vector3 unlockedLoadBoosterMenuPosition;

            internal ActiveWeapon weapon;

            internal TotalUpgradeMenu menu;

            public SelectWeaponEnumerator(ActiveWeapon weapon, TotalUpgradeMenu menu)
            {
                this.weapon = weapon;
                this.menu = menu;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    // States 2 and 3 share this step. Whichever panels slid first, the warhead,
                    // propellant and load booster panels now rise 30 each, and state 4 then sets
                    // WEAPON_UPGRADE.
                    case 2:
                    case 3:
                        this.menu.menuMoveInfos[0].menuInfo = this.menu.warheadMenu;
                        this.menu.menuMoveInfos[0].deltaY = 30f;
                        this.menu.menuMoveInfos[0].time = 0.5f;
                        this.menu.menuMoveInfos[1].menuInfo = this.menu.propellantMenu;
                        this.menu.menuMoveInfos[1].deltaY = 30f;
                        this.menu.menuMoveInfos[1].time = 0.5f;
                        this.menu.menuMoveInfos[2].menuInfo = this.menu.loadBoosterMenu;
                        this.menu.menuMoveInfos[2].deltaY = 30f;
                        this.menu.menuMoveInfos[2].time = 0.5f;
                        return this.Yield(4, this.menu.StartCoroutine_Auto(this.menu.moveMenus(3)));
                    case 4:
                        this.menu.state = MenuState.WEAPON_UPGRADE;
                        return this.finish();
                    case 5:
                        // Reached after the no-sell locked slide, once the locked panel is in
                        // place.
                        this.menu.state = MenuState.WEAPON_LOCKED;
                        return this.finish();
                    case 6:
                        // The sell menu has dropped out of the way and is destroyed. The locked
                        // panel, already placed at -25, then rises 10 in a single-panel slide.
                        this.menu.sellMenu.destroy();
                        this.menu.sellMenu = null;
                        this.menu.menuMoveInfos[0].menuInfo = this.menu.weaponLockedMenu;
                        this.menu.menuMoveInfos[0].deltaY = 10f;
                        this.menu.menuMoveInfos[0].time = 0.5f;
                        return this.Yield(7, this.menu.StartCoroutine_Auto(this.menu.moveMenus(1)));
                    case 7:
                        this.menu.state = MenuState.WEAPON_LOCKED;
                        return this.finish();
                    case 8:
                        // Switching from one locked weapon to another locked weapon. The old panel
                        // has slid down and is replaced by one built for the new weapon, which is
                        // placed at -25 and raised 10.
                        this.menu.weaponLockedMenu.destroy();
                        this.menu.weaponLockedMenu = null;
                        this.menu.initSelectedFighterWeaponMenus(this.weapon);
                        this.newLockedMenuY = -25f;
                        this.newLockedMenuPosition = this.menu.weaponLockedMenu.transform.position;
                        this.newLockedMenuPosition.y = this.newLockedMenuY;
                        this.menu.weaponLockedMenu.transform.position = this.newLockedMenuPosition;
                        this.menu.menuMoveInfos[0].menuInfo = this.menu.weaponLockedMenu;
                        this.menu.menuMoveInfos[0].deltaY = 10f;
                        this.menu.menuMoveInfos[0].time = 0.5f;
                        return this.Yield(9, this.menu.StartCoroutine_Auto(this.menu.moveMenus(1)));
                    // menu.state is left as WEAPON_LOCKED, which already matches the new weapon.
                    case 9:
                        return this.finish();
                    case 10:
                        // Switching from a locked weapon to an unlocked one. The locked panel is
                        // destroyed, and the three upgrade panels are built and staged at -25, -35
                        // and -45.
                        this.menu.weaponLockedMenu.destroy();
                        this.menu.weaponLockedMenu = null;
                        this.menu.initSelectedFighterWeaponMenus(this.weapon);
                        // Example: with a deltaY of 30 each, the panels end 10 units apart, as
                        // they started.
                        this.unlockedWarheadMenuY = -25f;
                        this.unlockedWarheadMenuPosition = this.menu.warheadMenu.transform.position;
                        this.unlockedWarheadMenuPosition.y = this.unlockedWarheadMenuY;
                        this.menu.warheadMenu.transform.position = this.unlockedWarheadMenuPosition;
                        this.menu.menuMoveInfos[0].menuInfo = this.menu.warheadMenu;
                        this.menu.menuMoveInfos[0].deltaY = 30f;
                        this.menu.menuMoveInfos[0].time = 0.5f;
                        this.unlockedPropellantMenuY = -35f;
                        this.unlockedPropellantMenuPosition = this.menu.propellantMenu.transform.position;
                        this.unlockedPropellantMenuPosition.y = this.unlockedPropellantMenuY;
                        this.menu.propellantMenu.transform.position = this.unlockedPropellantMenuPosition;
                        this.menu.menuMoveInfos[1].menuInfo = this.menu.propellantMenu;
                        this.menu.menuMoveInfos[1].deltaY = 30f;
                        this.menu.menuMoveInfos[1].time = 0.5f;
                        this.unlockedLoadBoosterMenuY = -45f;
                        this.unlockedLoadBoosterMenuPosition = this.menu.loadBoosterMenu.transform.position;
                        this.unlockedLoadBoosterMenuPosition.y = this.unlockedLoadBoosterMenuY;
                        this.menu.loadBoosterMenu.transform.position = this.unlockedLoadBoosterMenuPosition;
                        this.menu.menuMoveInfos[2].menuInfo = this.menu.loadBoosterMenu;
                        this.menu.menuMoveInfos[2].deltaY = 30f;
                        this.menu.menuMoveInfos[2].time = 0.5f;
                        return this.Yield(11, this.menu.StartCoroutine_Auto(this.menu.moveMenus(3)));
                    case 11:
                        this.menu.state = MenuState.WEAPON_UPGRADE;
                        return this.finish();
                }

                if (this.menu.helpDisplayed)
                    this.menu.displayHelp(false);

                if (this.menu.ignoreInput)
                    return false;

                this.currentState = this.menu.state;
                if (this.currentState == MenuState.WEAPON_SELECT)
                {
                    // selectedWeapon is updated on this path whether the weapon turns out to be
                    // upgradable or locked.
                    this.menu.selectedWeapon = this.weapon;
                    // A true result leads to the warhead, propellant and load booster panels. A
                    // false one leads to weaponLockedMenu, which the branches below position.
                    if (this.menu.initSelectedFighterWeaponMenus(this.weapon))
                    {
                        // The three upgrade panels are staged at -25, -35 and -45 before any
                        // slide; they move only in the step resumed at state 2 or 3.
                        this.warheadMenuY = -25f;
                        this.warheadMenuPosition = this.menu.warheadMenu.transform.position;
                        this.warheadMenuPosition.y = this.warheadMenuY;
                        this.menu.warheadMenu.transform.position = this.warheadMenuPosition;
                        this.propellantMenuY = -35f;
                        this.propellantMenuPosition = this.menu.propellantMenu.transform.position;
                        this.propellantMenuPosition.y = this.propellantMenuY;
                        this.menu.propellantMenu.transform.position = this.propellantMenuPosition;
                        this.loadBoosterMenuY = -45f;
                        this.loadBoosterMenuPosition = this.menu.loadBoosterMenu.transform.position;
                        this.loadBoosterMenuPosition.y = this.loadBoosterMenuY;
                        this.menu.loadBoosterMenu.transform.position = this.loadBoosterMenuPosition;
                        // Without a sell menu, the main panel, fighters and weapon select menu
                        // rise 5, 15 and 25. With a sell menu, the sell menu rises 30 in place of
                        // the main panel.
                        if (this.menu.sellMenu == null)
                        {
                            this.menu.menuMoveInfos[0].menuInfo = this.menu;
                            this.menu.menuMoveInfos[0].deltaY = 5f;
                            this.menu.menuMoveInfos[0].time = 0.5f;
                            this.menu.menuMoveInfos[1].menuInfo = this.menu.fightersMenu;
                            this.menu.menuMoveInfos[1].deltaY = 15f;
                            this.menu.menuMoveInfos[1].time = 0.5f;
                            this.menu.menuMoveInfos[2].menuInfo = this.menu.getWeaponSelectMenu();
                            this.menu.menuMoveInfos[2].deltaY = 25f;
                            this.menu.menuMoveInfos[2].time = 0.5f;
                            return this.Yield(2, this.menu.StartCoroutine_Auto(this.menu.moveMenus(3)));
                        }

                        this.menu.menuMoveInfos[0].menuInfo = this.menu.sellMenu;
                        this.menu.menuMoveInfos[0].deltaY = 30f;
                        this.menu.menuMoveInfos[0].time = 0.5f;
                        this.menu.menuMoveInfos[1].menuInfo = this.menu.fightersMenu;
                        this.menu.menuMoveInfos[1].deltaY = 10f;
                        this.menu.menuMoveInfos[1].time = 0.5f;
                        this.menu.menuMoveInfos[2].menuInfo = this.menu.getWeaponSelectMenu();
                        this.menu.menuMoveInfos[2].deltaY = 20f;
                        this.menu.menuMoveInfos[2].time = 0.5f;
                        return this.Yield(3, this.menu.StartCoroutine_Auto(this.menu.moveMenus(3)));
                    }

                    if (this.menu.sellMenu == null)
                    {
                        // Locked weapon without a sell menu: the three upper panels rise 5 while
                        // the locked panel, staged at -25, rises 10. State 5 then sets
                        // WEAPON_LOCKED.
                        this.menu.menuMoveInfos[0].menuInfo = this.menu;
                        this.menu.menuMoveInfos[0].deltaY = 5f;
                        this.menu.menuMoveInfos[0].time = 0.5f;
                        this.menu.menuMoveInfos[1].menuInfo = this.menu.fightersMenu;
                        this.menu.menuMoveInfos[1].deltaY = 5f;
                        this.menu.menuMoveInfos[1].time = 0.5f;
                        this.menu.menuMoveInfos[2].menuInfo = this.menu.getWeaponSelectMenu();
                        this.menu.menuMoveInfos[2].deltaY = 5f;
                        this.menu.menuMoveInfos[2].time = 0.5f;
                        this.lockedMenuY = -25f;
                        this.lockedMenuPosition = this.menu.weaponLockedMenu.transform.position;
                        this.lockedMenuPosition.y = this.lockedMenuY;
                        this.menu.weaponLockedMenu.transform.position = this.lockedMenuPosition;
                        this.menu.menuMoveInfos[3].menuInfo = this.menu.weaponLockedMenu;
                        this.menu.menuMoveInfos[3].deltaY = 10f;
                        this.menu.menuMoveInfos[3].time = 0.5f;
                        return this.Yield(5, this.menu.StartCoroutine_Auto(this.menu.moveMenus(4)));
                    }

                    // Sell menu present: the locked panel is staged first and the sell menu drops
                    // 10 in a one-panel slide. State 6 then destroys the sell menu before raising
                    // the locked panel.
                    this.lockedMenuBehindSellY = -25f;
                    this.lockedMenuBehindSellPosition = this.menu.weaponLockedMenu.transform.position;
                    this.lockedMenuBehindSellPosition.y = this.lockedMenuBehindSellY;
                    this.menu.weaponLockedMenu.transform.position = this.lockedMenuBehindSellPosition;
                    this.menu.menuMoveInfos[0].menuInfo = this.menu.sellMenu;
                    this.menu.menuMoveInfos[0].deltaY = -10f;
                    this.menu.menuMoveInfos[0].time = 0.5f;
                    return this.Yield(6, this.menu.StartCoroutine_Auto(this.menu.moveMenus(1)));
                }

                // Switching weapons while the locked panel shows. Choosing the weapon already
                // selected, or being in any other state, goes straight to finish.
                if (this.currentState == MenuState.WEAPON_LOCKED && this.menu.selectedWeapon != this.weapon)
                {
                    this.menu.selectedWeapon = this.weapon;
                    // This check decides between replacing the locked panel (states 8 and 9) and
                    // opening the upgrade panels (states 10 and 11).
                    if (this.menu.isSelectedFighterWeaponLocked(this.weapon))
                    {
                        this.menu.menuMoveInfos[0].menuInfo = this.menu.weaponLockedMenu;
                        this.menu.menuMoveInfos[0].deltaY = -10f;
                        this.menu.menuMoveInfos[0].time = 0.5f;
                        return this.Yield(8, this.menu.StartCoroutine_Auto(this.menu.moveMenus(1)));
                    }

                    // Unlocked weapon: the fighters and weapon select menus rise 10 and 20 while
                    // the locked panel drops 30, before state 10 destroys it.
                    this.menu.menuMoveInfos[0].menuInfo = this.menu.fightersMenu;
                    this.menu.menuMoveInfos[0].deltaY = 10f;
                    this.menu.menuMoveInfos[0].time = 0.5f;
                    this.menu.menuMoveInfos[1].menuInfo = this.menu.getWeaponSelectMenu();
                    this.menu.menuMoveInfos[1].deltaY = 20f;
                    this.menu.menuMoveInfos[1].time = 0.5f;
                    this.menu.menuMoveInfos[2].menuInfo = this.menu.weaponLockedMenu;
                    this.menu.menuMoveInfos[2].deltaY = -30f;
                    this.menu.menuMoveInfos[2].time = 0.5f;
                    return this.Yield(10, this.menu.StartCoroutine_Auto(this.menu.moveMenus(3)));
                }

                return this.finish();
            }

            /// <summary>
            /// Ends the run as in the other enumerators: state 1, with nothing yielded.
            /// </summary>
            private bool finish()
            {
                this.YieldDefault(1);
                return false;
            }
        }
    }
}
