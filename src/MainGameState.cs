/// <summary>
/// The states of the game's flow.
/// </summary>
public enum MainGameState
{
    MainMenu,
    Tutorial,
    Game,
    Result,
    Highscore,
    Option,
    Testing
}
