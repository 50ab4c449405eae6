/// <summary>
/// The kind of input the game reads: PC or mobile.
/// </summary>
public enum PlatformInput {PC, MOBILE}
