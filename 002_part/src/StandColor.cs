/// <summary>
/// The three colours a stand can take: red, green and grey.
/// </summary>
public enum StandColor {RED, GREEN, GREY}
