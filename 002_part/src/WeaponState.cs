/// <summary>
/// Whether a weapon is locked or unlocked.
/// </summary>
public enum WeaponState {LOCKED, UNLOCKED}
