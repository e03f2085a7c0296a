// Stand-in for Google Play Games services: configuring and activating hold nothing, the player
// signs in at once, and the scores and achievements reported while signed in are kept in memory
// for this run.
using System;
using System.Collections.Generic;
using GooglePlayGames;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        internal readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        internal readonly SortedSet<string> achievements = new SortedSet<string>();

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration config)
        {
        }

        /// <summary>
        /// Does nothing in this stub, whereas the real Activate makes Play Games the platform that
        /// Social calls go to.
        /// </summary>
        public static void Activate()
        {
        }

        public bool IsAuthenticated()
        {
            return UnityEngine.Social.localUser.authenticated;
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// The scripts reach Play Games through Social.
    /// </summary>
    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public class LocalUser
        {
            public bool authenticated { get; private set; }

            /// <summary>
            /// Signs in at once and calls back with true, whereas the real sign-in goes through the
            /// platform, calls back later, and reports false when it fails.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                PlayGamesPlatform.Instance.scores[board] = score;
            }
            callback(localUser.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (localUser.authenticated && progress >= 100)
            {
                PlayGamesPlatform.Instance.achievements.Add(achievementID);
            }
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Play Games shows the leaderboard");
            foreach (KeyValuePair<string, long> score in PlayGamesPlatform.Instance.scores)
            {
                Console.WriteLine("Leaderboard " + score.Key + ": " + score.Value);
            }
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Play Games shows the achievements");
            foreach (string achievement in PlayGamesPlatform.Instance.achievements)
            {
                Console.WriteLine("Achievement unlocked: " + achievement);
            }
        }
    }
}
