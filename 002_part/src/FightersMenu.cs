/*
 * Fighter-selection menu in which input indexes 0 to 3 open the weapons menu for Vol105, Avex241,
 * Sikorn312 and Destroyer401 by starting a TotalUpgradeMenu coroutine, so init must supply that
 * menu before any input arrives. ledsOn lights one LED pair and switches the rest off.
 */
using UnityEngine;

[System.Serializable]
public class FightersMenu : LevelMenuInfo {

    public GameObject[] offLeds;
    public GameObject[] onLeds;

    private TotalUpgradeMenu totalUpgradeMenu;

    public virtual void init(TotalUpgradeMenu totalUpgradeMenu) {
        this.totalUpgradeMenu = totalUpgradeMenu;
    }

    /// <summary>
    /// index is 1-based: ledsOn(2) lights entry 1 and turns every other entry off, while 0 or an
    /// index past the array lights none. onLeds must be at least as long as offLeds.
    /// </summary>
    public virtual void ledsOn(int index) {
        index--;
        for (int i = 0; i < offLeds.Length; i++) {
            if (i == index) {
                offLeds[i].SetActive(false);
                onLeds[i].SetActive(true);
            } else {
                offLeds[i].SetActive(true);
                onLeds[i].SetActive(false);
            }
        }
    }

    public override void processInput(int index) {
        switch (index) {
            case 0:
                openVolWeaponsMenu();
                break;
            case 1:
                openAvexWeaponsMenu();
                break;
            case 2:
                openSikornWeaponsMenu();
                break;
            case 3:
                openDestroyerWeaponsMenu();
                break;
        }
    }

    /// <summary>
    /// The coroutine runs on this menu's MonoBehaviour, so deactivating this object stops it.
    /// </summary>
    public virtual void openVolWeaponsMenu() {
        StartCoroutine(totalUpgradeMenu.openWeaponsMenu(FighterType.Vol105));
    }

    public virtual void openAvexWeaponsMenu() {
        StartCoroutine(totalUpgradeMenu.openWeaponsMenu(FighterType.Avex241));
    }

    public virtual void openSikornWeaponsMenu() {
        StartCoroutine(totalUpgradeMenu.openWeaponsMenu(FighterType.Sikorn312));
    }

    public virtual void openDestroyerWeaponsMenu() {
        StartCoroutine(totalUpgradeMenu.openWeaponsMenu(FighterType.Destroyer401));
    }

    /// <summary>
    /// After clean, input that opens a weapons menu needs init to be called again.
    /// </summary>
    public override void clean() {
        base.clean();
        totalUpgradeMenu = null;
    }
}
