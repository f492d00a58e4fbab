/*
 * Game-flow state for MainGameState.Tutorial: entering shows the tutorial panel, and leaving hides
 * it. Unlike the highscore state, it accepts any previous state, and the static instance holds the
 * most recently constructed object.
 */
using UnityEngine;
using SynoRel;

public class TutorialState : GameFlowState<MainGameState> {
	public TutorialState(GameStateMachine<MainGameState> stateMachine) : base(stateMachine) {
        instance = this;
    }

    public static TutorialState instance { get; private set; }

    override public MainGameState gameState {
        get { return MainGameState.Tutorial; }
    }

    public override void onEnter(StateParam param, MainGameState prevState) {
        Debug.Log("Entering: " + gameState);
        TutorialUI.instance.showPanel();
    }

    public override void onExit(MainGameState nextState) {
        Debug.Log("Leaving: " + gameState);
        TutorialUI.instance.hidePanel();
    }
}
