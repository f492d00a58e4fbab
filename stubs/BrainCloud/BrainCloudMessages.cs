// Stand-in for the brainCloud service's leaderboard entry: no brainCloud server here.
namespace BrainCloudMessages
{
    /// <summary>
    /// One posted score: who posted it, under which name, and the score.
    /// </summary>
    public class LeaderboardEntry
    {
        public readonly string profileId;
        public readonly string name;
        public readonly int score;

        public LeaderboardEntry(string profileId, string name, int score)
        {
            this.profileId = profileId;
            this.name = name;
            this.score = score;
        }
    }
}
