/*
 * End-of-run screen singleton. Callers pass the final score and coin count through SetScore and
 * SetCoin, which both display them and keep them for the buttons. Home submits the kept score to
 * the leaderboard under the typed name and returns to the main menu. Continue shows an
 * interstitial ad and, one second later, restarts the Game state seeded with the same score.
 */
using UnityEngine;
using SynoRel.observable;
using SynoRel.concurrent;
using AGUnityEngine.UI;
using SynoRel.scheduler;

public class ResultUI : UIPanelElement
{
	private static ResultUI _instance;

    private ButtonElement homeButton = new ButtonElement();
    private ValueInputElement input = new ValueInputElement();
    private ButtonElement continueButton = new ButtonElement();

    private const string scoreText = "scoreText";
    private int score;

    private const string coinText = "coinText";
    private int coin;

    private ResultUI() 
	{
        Observable.attachSubMap(this, input, "nameInput");
		Observable.attachSubMap(this, homeButton, "homeButton");
        homeButton.setLeftClick(() => 
            {
                // A null or empty name input is submitted as "Guest".
                string name = string.IsNullOrEmpty(input.currentValue) ? "Guest" : input.currentValue;
                Debug.Log("Name: " + name);

                // Uses the score from the last SetScore call; if SetScore never ran, the field
                // still holds its default of 0.
                LeaderboardUtility.LeaderboardGetSet.SubmitScore(new LeaderboardUtility.Score(name, score));

                MainGameStateController.instance.gotoMainMenu();
            });

        Observable.attachSubMap(this, continueButton, "continueButton");
        continueButton.setLeftClick(Continue);
	}

	public static ResultUI instance
	{
		get { return _instance ?? (_instance = new ResultUI()); }
	}

    public void SetScore(int score)
    {
        this[scoreText] = score;
        // The buttons read this stored copy; the keyed value only drives the display.
        this.score = score;
    }

    public void SetCoin(int coin)
    {
        this[coinText] = coin;
        this.coin = coin;
    }

    private void Continue()
    {
        AdMobManager.instance.ShowInterstitial();
        // Waits one second before changing state; GameParam(score) makes DungeonGameState set the
        // manager's score once the Game scene has loaded, so the new run starts from this score
        // instead of 0.
        SchedulerFactory.getScheduler().addFixTimeImmediate(1f, () => 
            {
                MainGameStateController.instance.stateMachine.changeState(MainGameState.Game, new GameParam(score));
            });
    }
}
