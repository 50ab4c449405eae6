/// <summary>
/// The shapes an area can take: circle or rectangle.
/// </summary>
public enum AreaType {CIRCLE, RECTANGLE}
