/*
 * Leaderboard screen singleton. Each time the panel is shown, it requests the top scores and the
 * player's personal best and fills each one in when its future completes. The two requests are
 * independent, so either may finish first or fail on its own.
 */
using UnityEngine;
using SynoRel.observable;
using SynoRel.concurrent;
using AGUnityEngine.UI;
using System.Collections.Generic;

public class HighscoreScreen : UIPanelElement
{
	private static HighscoreScreen _instance;

    private ButtonElement backButton = new ButtonElement();
    private Highscore highscore = new Highscore();
    private const string myScoreText = "myScoreText";

    private HighscoreScreen() 
	{
        Observable.attachSubMap(this, highscore, null);

        Observable.attachSubMap(this, backButton, "backButton");
        backButton.setLeftClick(() => 
        {
            MainGameStateController.instance.gotoMainMenu();
        });

        // onEnable gets whether the panel is becoming visible; acting only on true refreshes the
        // data on every opening and does nothing on hide.
        onEnable = isShowing =>
        {
            if(isShowing)
            {
                GetHighscore();
                GetMyHighscore();
            }
        };
	}

	public static HighscoreScreen instance
	{
		get { return _instance ?? (_instance = new HighscoreScreen()); }
	}

    private void GetHighscore()
    {
        Future<List<LeaderboardUtility.Score>> future =  LeaderboardUtility.LeaderboardGetSet.Load();
        future.onSuccess(scores => 
            {
                highscore.SetScores(scores);

            });
        future.onFailure(ex => 
            {
                // On failure the list is set to empty rather than left showing the previous
                // results.
                highscore.SetScores(new List<LeaderboardUtility.Score>());
            });
    }

    private void GetMyHighscore()
    {
        Future<LeaderboardUtility.Score> future =  LeaderboardUtility.LeaderboardGetSet.GetPersonalBest();
        future.onSuccess(score =>  this[myScoreText] = score.score);
        // A failed personal-best lookup shows the text "Unavailable" where the number would be.
        future.onFailure(ex => this[myScoreText] = "Unavailable");
    }
}
