/*
 * Owns the app's one game state machine. The first instance creates it, registers six states and
 * logs each transition, then enters MainMenu in Start. Every goto method requests one state
 * change, and only gotoResults passes a parameter.
 */
using UnityEngine;

public class MainGameStateController : MonoBehaviour
{
    public static MainGameStateController instance;
    /// <summary>
    /// Other code reads this to change state directly, as GameManager does for Result; only this
    /// class can replace it.
    /// </summary>
    public SynoRel.GameStateMachine<MainGameState> stateMachine { get; private set; }

    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            stateMachine = new SynoRel.GameStateMachine<MainGameState>();
        }
        else
        {
            // A duplicate leaves before registration, so states and the log handler are added only
            // once.
            DestroyImmediate(this.gameObject);
            return;
        }
        this.stateMachine.registerState(new MainMenuState(stateMachine));
        this.stateMachine.registerState(new DungeonGameState(stateMachine));
        this.stateMachine.registerState(new DungeonResultGameState(stateMachine));
        this.stateMachine.registerState(new HighscoreState(stateMachine));
        this.stateMachine.registerState(new MethodTestState(stateMachine));
        this.stateMachine.registerState(new TutorialState(stateMachine));

        this.stateMachine.onBeforeChangeStateFromTo += (fromState, toState) =>
        {
            Debug.Log("onBeforeChangeStateFrom: " + fromState);
            Debug.Log("onBeforeChangeStateTo: " + toState);
        };
    }

    void Start()
    {
        // Start runs after the scene's Awake calls, so the states and the handler are in place
        // before the first change.
        this.stateMachine.changeState(MainGameState.MainMenu, null);
    }

    public void gotoMainMenu()
    {
        this.stateMachine.changeState(MainGameState.MainMenu, null);
    }

    public void gotoTutorial()
    {
        this.stateMachine.changeState(MainGameState.Tutorial, null);
    }

    public void gotoGame()
    {
        this.stateMachine.changeState(MainGameState.Game, null);
    }

    /// <summary>
    /// A ResultParam goes only with the Result state; every other goto method passes null.
    /// </summary>
    public void gotoResults(ResultParam param)
    {
        this.stateMachine.changeState(MainGameState.Result, param);
    }

    public void gotoHighscores()
    {
        this.stateMachine.changeState(MainGameState.Highscore, null);
    }

    public void gotoOptions()
    {
        this.stateMachine.changeState(MainGameState.Option, null);
    }
}
