/*
 * Game-flow state for MainGameState.Result: entering shows an interstitial ad, then the result
 * panel, and leaving hides the panel.
 */
using UnityEngine;
using SynoRel;
using AGUnityEngine.UI;

public class DungeonResultGameState : GameFlowState<MainGameState> {
	public DungeonResultGameState(GameStateMachine<MainGameState> stateMachine) : base(stateMachine) {
        instance = this;
    }

    public static DungeonResultGameState instance { get; private set; }

    override public MainGameState gameState {
        get { return MainGameState.Result; }
    }

    public override void onEnter(StateParam param, MainGameState prevState) {
        AdMobManager.instance.ShowInterstitial();
        Debug.Log("Entering: " + gameState);
        ResultUI.instance.showPanel();
        // Only an arrival from Game sets the score. The cast expects Game to pass a ResultParam,
        // and any other param type throws an InvalidCastException.
        if (prevState == MainGameState.Game)
        {
            ResultParam results = (ResultParam)param;
            ResultUI.instance.SetScore(results.score);
        }
    }

    public override void onExit(MainGameState nextState) {
        Debug.Log("Leaving: " + gameState);
        ResultUI.instance.hidePanel();
    }
}
