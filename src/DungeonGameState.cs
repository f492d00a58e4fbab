using UnityEngine;
using System;
using SynoRel.concurrent;
using SynoRel.scheduler;
using AGUnityEngine.loader;
using UnityEngine.SceneManagement;

/// <summary>
/// Main game state controls everything in game.
/// </summary>
public class DungeonGameState : SynoRel.GameFlowState<MainGameState>
{
    private GameMain _gameMain;

    #region game flow state stuffs

    public DungeonGameState(SynoRel.GameStateMachine<MainGameState> stateMachine) : base(stateMachine)
    {
        // Other screens reach gameMain through this static, so it is only valid once the state
        // machine has constructed this state.
        instance = this;
    }

    public static DungeonGameState instance { get; private set; }

    /// <summary>
    /// Get the state we answer to.
    /// </summary>
    public override MainGameState gameState
    {
        get { return MainGameState.Game; }
    }

    /// <summary>
    /// Main command for this state.
    /// </summary>
    public GameMain gameMain
    {
        get { return _gameMain; }
        private set { _gameMain = value; }
    }

    /// <summary>
    /// Entering this state.
    /// </summary>
    public override void onEnter (SynoRel.StateParam param, MainGameState prevState)
    {
        Debug.Log("Entering: " + gameState);

        // Scenarios:
        if (SceneManager.GetActiveScene ().name != "Game" )
        {
            // load level if not in there yet
            Debug.Log("Coming from outside Game scene! Loading Game scene...");

            // The score to resume with. It stays zero unless a GameParam is passed, as happens on
            // continue from the result screen.
            int initialScore = 0;

            // process incoming param for level
            // these are basically the initializer
            if (param != null)
            {
                Debug.Log("Game param received!");
                // The cast assumes any non-null param for this state is a GameParam; any other
                // StateParam type throws here.
                initialScore = ((GameParam)param).score;
            } else 
            {
                Debug.Log("No game parameter received!");
            }

            // The load is asynchronous. gameMain stays null until the success callback runs, so
            // the pause and resume buttons must not be used before then.
            FutureWithProgress<bool> future = LocalResourceLoader.instance.loadSceneAsync("Game", LoadSceneMode.Single);
            future.onSuccess(success => 
            {
                // get main stuffs
                GameObject main = GameObject.Find("GameMain");
                if (main != null ) {
                    gameMain = main.GetComponent<GameMain>();
                    Debug.Log(gameMain != null);

                    // The carried score is applied only after the scene's GameMain exists, because
                    // the manager is not reachable earlier.
                    gameMain.manager.score = initialScore;
                } else 
                {
                    throw new Exception("Something VERY BAD HAPPENED: gameMain not found!");
                }
            });
        }

        // set counter for interstitial!
        PlayerPrefsWrapper.IncrementGameCounter();

        // reset UI
        GameUI.instance.ResetUI();
        // The UI is reset and shown at once, even while the scene load may still be running.
        GameUI.instance.showPanel();
    }

    /// <summary>
    /// Exiting this state.
    /// </summary>
    /// <param name="nextState">Next state.</param>
    public override void onExit (MainGameState nextState)
    {
        Debug.Log("Leaving: " + gameState);
        // This requires the scene load to have finished, since gameMain is null until its callback
        // runs.
        gameMain.manager.CleanUp();
        gameMain = null;

        GameUI.instance.hidePanel();
        SceneManager.LoadScene("Intermission");
        DevOptionScreen.instance.hidePanel();
    }

    #endregion
}
