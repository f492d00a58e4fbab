using System;
using System.Collections.Generic;
using BrainCloudMessages;
using BrainCloudUtility;
using SynoRel.concurrent;

namespace LeaderboardUtility
{
    /// <summary>
    /// Reads and posts the game's leaderboard on the brainCloud service. Every call fails while
    /// the player is not logged in.
    /// </summary>
    public static class LeaderboardGetSet
    {
        private static string profileId;

        /// <summary>
        /// Logs in anonymously, unless already logged in.
        /// </summary>
        public static void ShouldILogin()
        {
            if (profileId == null)
            {
                profileId = BrainCloudClient.authenticateAnonymous();
            }
        }

        /// <summary>
        /// The board, best first.
        /// </summary>
        public static Future<List<Score>> Load()
        {
            Future<List<Score>> future = new Future<List<Score>>();
            if (Failed(future))
            {
                return future;
            }
            List<Score> scores = new List<Score>();
            foreach (LeaderboardEntry entry in BrainCloudClient.getBoard())
            {
                scores.Add(new Score(entry.name, entry.score));
            }
            future.success(scores);
            return future;
        }

        /// <summary>
        /// The player's best score; fails while the player has none.
        /// </summary>
        public static Future<Score> GetPersonalBest()
        {
            Future<Score> future = new Future<Score>();
            if (Failed(future))
            {
                return future;
            }
            LeaderboardEntry best = BrainCloudClient.getBest(profileId);
            if (best == null)
            {
                future.failure(new InvalidOperationException("No score posted yet"));
            }
            else
            {
                future.success(new Score(best.name, best.score));
            }
            return future;
        }

        public static Future<bool> SubmitScore(Score score)
        {
            Future<bool> future = new Future<bool>();
            if (!Failed(future))
            {
                BrainCloudClient.postScore(profileId, score.name, score.score);
                future.success(true);
            }
            return future;
        }

        /// <summary>
        /// Fails the future when the player is not logged in.
        /// </summary>
        private static bool Failed<T>(Future<T> future)
        {
            if (profileId == null)
            {
                future.failure(new InvalidOperationException("Not logged in"));
            }
            return profileId == null;
        }
    }
}
