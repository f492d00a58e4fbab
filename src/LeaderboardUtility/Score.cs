namespace LeaderboardUtility
{
    /// <summary>
    /// A name and its score on the leaderboard.
    /// </summary>
    public class Score
    {
        public string name;
        public int score;

        public Score(string name, int score)
        {
            this.name = name;
            this.score = score;
        }
    }
}
