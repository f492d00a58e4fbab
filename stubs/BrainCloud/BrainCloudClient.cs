// Stand-in for the brainCloud leaderboard service: no brainCloud server here, so it answers at
// once and keeps the board in memory while the program runs.
using System;
using System.Collections.Generic;
using System.Linq;
using BrainCloudMessages;

namespace BrainCloudUtility
{
    public static class BrainCloudClient
    {
        private static readonly List<LeaderboardEntry> board = new List<LeaderboardEntry>();

        /// <summary>
        /// Logs in anonymously and hands out a new profile id.
        /// </summary>
        public static string authenticateAnonymous()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Every post is an entry of its own.
        /// </summary>
        public static void postScore(string profileId, string name, int score)
        {
            board.Add(new LeaderboardEntry(profileId, name, score));
        }

        /// <summary>
        /// The whole board, best first.
        /// </summary>
        public static List<LeaderboardEntry> getBoard()
        {
            return board.OrderByDescending(entry => entry.score).ToList();
        }

        /// <summary>
        /// The profile's best entry, or null while it has none.
        /// </summary>
        public static LeaderboardEntry getBest(string profileId)
        {
            return getBoard().FirstOrDefault(entry => entry.profileId == profileId);
        }
    }
}
