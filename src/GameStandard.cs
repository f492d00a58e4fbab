/// <summary>
/// The game's tuning: stamina, referee, score and coin rates, and the dev option flags.
/// </summary>
public static class GameStandard
{
    public static float staminaCostPerSecond = 0.5f;
    public static float staminaRegenPerSecond = 0.25f;
    public static float basePeekCooldown = 2f;
    public static float baseSpawnRate = 0.3f;
    public static float scorePerSecond = 10f;
    public static float coinPerSecond = 1f;
    public static bool deathOnClimax = false;
    public static bool deathOnTurnOff = false;
}
