/// <summary>
/// The game's difficulty curve.
/// </summary>
public static class MathFap
{
    public static float climbSpeedModifier = 1f;

    /// <summary>
    /// 0 at score 0, rising toward 1 as the score grows: half way at a score of 100, sooner as
    /// climbSpeedModifier grows.
    /// </summary>
    public static float GetDifficulty(float score)
    {
        float climb = score * climbSpeedModifier;
        return climb / (climb + 100f);
    }
}
