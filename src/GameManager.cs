/*
 * Runs one round of play on every fixed step. It sends the dive flag to Neymar while stamina
 * lasts, drains stamina while diving and refills it otherwise. It gives the Referee a spawn rate
 * and turn timing scaled by difficulty, and adds score while the referee peeks and the player
 * dives. Peeking while not diving sets lost, which stops the loop, kills both characters and
 * schedules a change to the Result state. Awake finds the scene objects named Neymar and Referee
 * and creates an InputManager that points back here.
 */
using System;
using SynoRel.concurrent;
using AGUnityEngine.scheduler;
using AssemblyCSharp.Assets.Scripts.Infrastructure;
using UnityEngine;

public class GameManager : MonoBehaviour {
    /// <summary>
    /// SpendStamina also clears this when stamina runs out, so it does not always match the last
    /// input.
    /// </summary>
    public bool diving = false;
    public bool lost = false;
    public bool paused = false;

    Neymar neymar;
    Referee referee;

	/// <summary>
	/// Stamina is a fraction where 1 is full. One step can push it a little below 0 or above 1,
	/// because each check is made before the change is applied.
	/// </summary>
	private float stamina = 1;

	public float score = 0F;
	private float coin;

    private float difficulty;

    private Scheduler gameScheduler;

	void Awake () {
        GameObject neymarObject = GameObject.Find ("Neymar");
		this.neymar = neymarObject.GetComponent<Neymar>();

        GameObject refObject = GameObject.Find ("Referee");
		this.referee = refObject.GetComponent<Referee> ();

        GameObject inputManager = new GameObject("InputManager");
        InputManager im = inputManager.AddComponent<InputManager>();
        im.manager = this;

        gameScheduler = new Scheduler();
	}
	
	void Start () {
        AudioController.instance.PlaySound(delegate (FMODSoundBoard x) { return x.startGame; });
	}

    void FixedUpdate() {
        // After lost is set, every later step returns here, so TriggerLose runs once per round.
        if (paused || lost) return;
        MainGameLoop();
    }

    void MainGameLoop()
    {
        // Difficulty is updated after spawning and scoring, so SpawnRefTurn uses the value from
        // the previous step.
        InputRelay();
        SpendStamina();
        RegenStamina();
        SpawnRefTurn();
        CheckRefLOSAndAwardPoints();
        UpdateDifficulty();
        UpdateUI();
    }

    void InputRelay() {
        if (stamina > 0) {
            neymar.SetDiving (diving);
        } else {
            // With no stamina, Neymar is made to stop diving this step, even though the diving
            // flag is only cleared by SpendStamina right after.
            neymar.SetDiving (false);
        }
    }

    void SpendStamina() {
		if (stamina > 0f && diving) {
            // Inside FixedUpdate, Time.deltaTime gives the fixed timestep, so the costs and regen
            // rates are per second.
            stamina -= GameStandard.staminaCostPerSecond * Time.deltaTime;
        } else if (stamina <= 0f && diving) {
			diving = false;
		}
    }

    void RegenStamina() {
        if (!diving && stamina < 1f) {
            stamina += GameStandard.staminaRegenPerSecond * Time.deltaTime;
        }
    }

    void SpawnRefTurn() {
        // This is the seconds of diving left. Example: with stamina 1, a cost of 0.25 and
        // difficulty 0, it is 4 s, the peak range is 1.6–2.8 s, and a roll of 1.8 is raised to the
        // 2 s floor.
        float maxAllowedStamina = stamina / GameStandard.staminaCostPerSecond;
        float minPeakDuration = Mathf.Lerp(0.4f, 1f, difficulty) * maxAllowedStamina;
        float maxPeakDuration = Mathf.Lerp(0.7f, 1f, difficulty) * maxAllowedStamina;
        float randomPeakDuration = UnityEngine.Random.Range(minPeakDuration, maxPeakDuration);
        float minPeakDur = 0.5f / GameStandard.staminaCostPerSecond;
        randomPeakDuration = randomPeakDuration < minPeakDur ? minPeakDur : randomPeakDuration;

        // The cooldown falls from basePeekCooldown at difficulty 0 to 0 at difficulty 1;
        // difficulty 0.25 gives 0.75 × base.
        float peekCooldown = Mathf.Lerp(0f, GameStandard.basePeekCooldown, 1-difficulty);
        TurnAnim turnAnim = new TurnAnim(1f, randomPeakDuration, peekCooldown);

        // Mathf.Lerp clamps its third argument to 0–1, so any difficulty above 1 still gives a
        // spawn rate of 1.
        float spawnRate = Mathf.Lerp(GameStandard.baseSpawnRate, 1,difficulty);
		referee.TrySpawn(spawnRate, turnAnim);
    }

    void CheckRefLOSAndAwardPoints()
    {
        if(referee.peeking)
        {
            if(!diving)
            {
                Debug.Log("Why aren't you diving?!?!?!");
                lost = true;
                TriggerLose();
            } else {
                // Score only grows during a peek the player survives by diving.
                this.score += GameStandard.scorePerSecond * Time.deltaTime;
            }
        }
    }

    void UpdateDifficulty() {
        this.difficulty = MathFap.GetDifficulty(score);
    }

    void UpdateUI() {
        GameUI.instance.SetStamina(this.stamina);

        GameUI.instance.SetScore(Mathf.RoundToInt(this.score));
    }


    void TriggerLose()
    {
        AudioController.instance.PlaySound(delegate (FMODSoundBoard x) { return x.gotCaught; });

        neymar.Die ();
        referee.Die();
        // The score is rounded to a whole number for the result, for example 12.6 becomes 13.
        ResultParam result = new ResultParam(Mathf.RoundToInt(score));

        // The move to Result runs through gameScheduler with a delay of 2, so clearAll in CleanUp
        // covers it too.
        gameScheduler.addFixTimeSchedule(2, new Procedure( () => {
                        MainGameStateController.instance.stateMachine.changeState(MainGameState.Result, result);
        }));
    }

    public void CleanUp()
    {
        referee.ClearSchedules();
        gameScheduler.clearAll();
    }

    public void SetDiving(bool b)
    {
        // The audio loop is switched on every call, even when the value does not change.
        if(b)
        {
            AudioController.instance.PlayRolling();
        } else
        {
            AudioController.instance.PlayRegular();
        }
        diving = b;
    }
}
