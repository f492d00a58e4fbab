/// <summary>
/// Carries the rounded score of a finished game into the Result state.
/// </summary>
public class ResultParam : SynoRel.StateParam
{
    public int score;

    public ResultParam(int score)
    {
        this.score = score;
    }
}
