/// <summary>
/// The member names are the pool prefab names of the fighters (Controller.switchFighterRoutine).
/// </summary>
public enum FighterType {Vol105, Avex241, Sikorn312, Destroyer401, SkyChaser}
