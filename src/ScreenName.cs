/// <summary>
/// Indexes UserInterface.screens.
/// </summary>
public enum ScreenName { Title, LevelSelect, Garage, Game }
