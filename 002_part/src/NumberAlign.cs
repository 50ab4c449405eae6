/// <summary>
/// The alignments a number can take: left, center or right.
/// </summary>
public enum NumberAlign {LEFT, CENTER, RIGHT}
