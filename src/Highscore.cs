/*
 * Binds leaderboard scores to an observable list in the UI. Highscore exposes its rows under the
 * key highscoreList, and SetScores clears and rebuilds those rows from the scores passed in. Each
 * ScoreRow is a map that holds a name and a score as text under fixed keys.
 */
using System.Collections.Generic;
using BrainCloudMessages;
using BrainCloudUtility;
using SynoRel.observable;
using AGUnityEngine.UI;
using UnityEngine;

public class Highscore : MutableMap<string, object> {

    UISequence<ScoreRow> scoreView = new UISequence<ScoreRow>();
    MutableSeq<ScoreRow> scoresList = new MutableSeq<ScoreRow>();

    public Highscore()
    {
        Observable.attachSubMap(this, scoreView, "highscoreList");
        // The sequence is set after the view is attached, so the rows that SetScores writes later
        // go into the bound view.
        scoreView.setSequence(scoresList);
    }

    public void SetScores(List<LeaderboardUtility.Score> scores)
    {
        scoresList.clear();
                
        foreach (LeaderboardUtility.Score score in scores)
        {
            Debug.LogFormat("Adding score entry: {0} : {1}", score.name, score.score);
            scoresList.add(new ScoreRow(score));
        }
        // Pads the list with blank entries that have an empty name and a score of zero, up to at
        // least 20 rows. For example, 5 scores get 15 blanks, while 25 scores get none and none
        // are dropped.
        while (scoresList.count < 20)
        {
            scoresList.add(new ScoreRow(new LeaderboardUtility.Score(string.Empty,0))); 
        }
    }
}

public class ScoreRow : MutableMap<string, object>
{
    private const string scoreText = "scoreText";
    private const string nameText = "nameText";

    public ScoreRow(string name, int score)
    {
        this[nameText] = name;
        this[scoreText] = score.ToString();
    }

    public ScoreRow(LeaderboardUtility.Score score)
    {
        this[nameText] = score.name;
        this[scoreText] = score.score.ToString();
    }
}
