/// <summary>
/// A weapon's level: standard, then a first and a second upgrade.
/// </summary>
public enum WeaponLevel {STANDARD, UPGRADE_1, UPGRADE_2}
