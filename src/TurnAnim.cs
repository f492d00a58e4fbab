/// <summary>
/// The timing of one referee turn, in seconds.
/// </summary>
public class TurnAnim
{
    public readonly float turnTime;
    public readonly float peekTime;
    public readonly float cooldown;

    public TurnAnim(float turnTime, float peekTime, float cooldown)
    {
        this.turnTime = turnTime;
        this.peekTime = peekTime;
        this.cooldown = cooldown;
    }
}
