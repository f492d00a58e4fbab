/*
 * Game-flow state for MainGameState.Testing: entering shows the test screen from any previous
 * state, and leaving hides it. The constructor stores each new instance in the static instance
 * property, so the newest construction wins.
 */
using UnityEngine;
using SynoRel;

public class MethodTestState : GameFlowState<MainGameState> 
{
	public MethodTestState(GameStateMachine<MainGameState> stateMachine) : base(stateMachine) {
        instance = this;
    }

    public static MethodTestState instance { get; private set; }

    override public MainGameState gameState {
        get { return MainGameState.Testing; }
    }

    public override void onEnter(StateParam param, MainGameState prevState) {
        Debug.Log("Entering: " + gameState+", Previous State: "+prevState);
        TestScreen.instance.showPanel();
    }

    public override void onExit(MainGameState nextState) {
        Debug.Log("Leaving: " + gameState);
        TestScreen.instance.hidePanel();
    }
}
