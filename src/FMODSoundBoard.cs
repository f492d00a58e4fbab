/// <summary>
/// The names of the game's sound events.
/// </summary>
public class FMODSoundBoard
{
    public string startGame = "event:/StartGame";
    public string gotCaught = "event:/GotCaught";
    public string regularLoop = "event:/RegularLoop";
    public string rollingLoop = "event:/RollingLoop";
}
