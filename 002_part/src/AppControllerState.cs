/// <summary>
/// The app controller's states, each naming one screen or phase.
/// </summary>
public enum AppControllerState {LOGO, GAME_START, START_MENU, LEVEL, WORLD_STORY}
