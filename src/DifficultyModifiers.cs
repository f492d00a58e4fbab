/// <summary>
/// Scales GameStandard's rates: each modifier sets its value to its base value times m.
/// </summary>
public class DifficultyModifiers
{
    /// <summary>
    /// Passing this restores a rate to its base value, since base times 1 is the base.
    /// </summary>
    public const float defaultModifier = 1f;

    private static DifficultyModifiers _instance;

    /// <summary>
    /// Base rates are read from GameStandard once, when the single instance is built, so modifiers
    /// never compound: with a stamina cost of 0.5, ModifyStaminaCost(2) then ModifyStaminaCost(3)
    /// leaves 1.5, not 3.
    /// </summary>
    private readonly float baseStaminaCost = GameStandard.staminaCostPerSecond;
    private readonly float baseStaminaRegen = GameStandard.staminaRegenPerSecond;
    private readonly float baseCoinPerSecond = GameStandard.coinPerSecond;
    private readonly float baseScorePerSecond = GameStandard.scorePerSecond;

    public static DifficultyModifiers instance
    {
        get { return _instance ?? (_instance = new DifficultyModifiers()); }
    }

    public void ModifyStaminaCost(float m)
    {
        GameStandard.staminaCostPerSecond = baseStaminaCost * m;
    }

    public void ModifyStaminaRegen(float m)
    {
        GameStandard.staminaRegenPerSecond = baseStaminaRegen * m;
    }

    public void ModifyCoinPerSecond(float m)
    {
        GameStandard.coinPerSecond = baseCoinPerSecond * m;
    }

    public void ModifyScorePerSecond(float m)
    {
        GameStandard.scorePerSecond = baseScorePerSecond * m;
    }
}
