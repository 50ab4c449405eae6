/// <summary>
/// The five kinds of upgrade: warhead, load time, count, life and energy.
/// </summary>
public enum UpgradeType {WARHEAD, LOAD_TIME, COUNT, LIFE, ENERGY}
