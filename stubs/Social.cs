// Stand-in for Unity's Social API (UnityEngine, UnityEngine.SocialPlatforms), a sign-in service:
// it signs in a local player, keeps reported scores and progress in memory, answers LoadScores
// from them and logs the UI calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
        string formattedValue { get; }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class Score : IScore
        {
            public string leaderboardID { get; set; }
            public long value { get; set; }
            public string formattedValue { get { return value.ToString(); } }
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                // Sign-in succeeds at once with no prompt; on a real platform it can fail and
                // report false to the callback.
                authenticated = true;
                callback(true);
            }
        }

        static readonly List<Score> scores = new List<Score>();

        public static ILocalUser localUser { get; } = new LocalUser();

        /// <summary>Progress reported per achievement id.</summary>
        public static Dictionary<string, double> Progress { get; } = new Dictionary<string, double>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores.Add(new Score { leaderboardID = board, value = score });
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Progress[achievementID] = progress;
            callback(true);
        }

        /// <summary>The board's scores, best first.</summary>
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            callback(scores.Where(s => s.leaderboardID == leaderboardID).OrderByDescending(s => s.value).ToArray<IScore>());
        }

        public static void ShowAchievementsUI() { Debug.Log("Social: achievements UI"); }
    }
}
