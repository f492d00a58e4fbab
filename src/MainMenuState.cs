/*
 * Game-flow state for MainGameState.MainMenu: entering logs the previous state and shows the main
 * menu panel, and leaving hides it. The constructor stores each new instance in the static
 * property, so a later construction replaces the earlier one.
 */
using UnityEngine;
using SynoRel;

public class MainMenuState : GameFlowState<MainGameState> {
	public MainMenuState(GameStateMachine<MainGameState> stateMachine) : base(stateMachine) {
        instance = this;
    }

    public static MainMenuState instance { get; private set; }

    override public MainGameState gameState {
        get { return MainGameState.MainMenu; }
    }

    public override void onEnter(StateParam param, MainGameState prevState) {
        Debug.Log("Entering: " + gameState+", Previous State: "+prevState);
        MainMenuUI.instance.showPanel();
    }

    public override void onExit(MainGameState nextState) {
        Debug.Log("Leaving: " + gameState);
        MainMenuUI.instance.hidePanel();
    }
}
