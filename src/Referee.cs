using UnityEngine;
using AGUnityEngine.scheduler;

/// <summary>
/// The referee turns round now and then, peeks for a while, then looks away and rests.
/// </summary>
public class Referee : MonoBehaviour
{
    public bool peeking = false;

    private bool turning = false;
    private bool dead = false;
    private Scheduler scheduler;

    void Awake()
    {
        scheduler = new Scheduler();
    }

    /// <summary>
    /// When idle, starts a turn with the chance rate x Time.deltaTime.
    /// </summary>
    public void TrySpawn(float rate, TurnAnim anim)
    {
        if (dead || turning || Random.Range(0f, 1f) >= rate * Time.deltaTime)
        {
            return;
        }

        turning = true;
        Debug.Log("Referee turns");
        scheduler.addFixTimeSchedule(anim.turnTime, () =>
        {
            peeking = true;
            Debug.LogFormat("Referee peeks for {0:0.00}s", anim.peekTime);
            scheduler.addFixTimeSchedule(anim.peekTime, () =>
            {
                peeking = false;
                Debug.LogFormat("Referee looks away and rests {0:0.00}s", anim.cooldown);
                scheduler.addFixTimeSchedule(anim.cooldown, () =>
                {
                    turning = false;
                    Debug.Log("Referee is ready");
                });
            });
        });
    }

    public void ClearSchedules()
    {
        scheduler.clearAll();
    }

    public void Die()
    {
        dead = true;
        ClearSchedules();
        Debug.Log("Referee stops");
    }
}
