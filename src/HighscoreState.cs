/*
 * Game-flow state for MainGameState.Highscore: entering shows the highscore screen, and leaving
 * hides it.
 */
using UnityEngine;
using SynoRel;

public class HighscoreState : GameFlowState<MainGameState> {
	public HighscoreState(GameStateMachine<MainGameState> stateMachine) : base(stateMachine) {
        instance = this;
    }

    public static HighscoreState instance { get; private set; }

    override public MainGameState gameState {
        get { return MainGameState.Highscore; }
    }

    public override void onEnter(StateParam param, MainGameState prevState) {
        Debug.Log("Entering: " + gameState + ", Previous State: "+prevState);
        // Entry is allowed only from MainMenu. Any other previous state throws an
        // InvalidOperationException before the screen is shown, so the panel stays hidden.
        if (prevState == MainGameState.MainMenu) {
            HighscoreScreen.instance.showPanel();
        }
        else
        {
            throw new System.InvalidOperationException("leaderboard can only be entered from MainMenuState!");
        }
    }

    public override void onExit(MainGameState nextState) {
        Debug.Log("Leaving: " + gameState);
        HighscoreScreen.instance.hidePanel();
    }
}
