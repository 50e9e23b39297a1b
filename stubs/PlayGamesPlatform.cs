// Stand-in for the games sign-in service (GooglePlayGames.PlayGamesPlatform), which can't be had
// here. There is no account server: Authenticate signs a local player in. Achievements and the
// best score of each board are kept in memory, and what the boards would show is kept for the
// host to print.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public sealed class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        bool signedIn;

        // What the boards last showed, or "" before any was opened.
        public string Shown { get; private set; } = "";

        public static PlayGamesPlatform Activate()
        {
            UnityEngine.Social.Active = Instance;
            return Instance;
        }

        // A fresh start of the program: nobody signed in, nothing reported.
        internal static void Reset() { Instance = new PlayGamesPlatform(); }

        public ILocalUser localUser { get { return this; } }

        public bool authenticated { get { return signedIn; } }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = Math.Max(progress, achievements.TryGetValue(achievementID, out double old) ? old : 0d);
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = Math.Max(score, scores.TryGetValue(board, out long old) ? old : long.MinValue);
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Shown = "achievements: " + string.Join(", ", achievements.Where(a => a.Value >= 100d).Select(a => a.Key));
        }

        public void ShowLeaderboardUI()
        {
            Shown = "leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value));
        }

        public void ShowLeaderboardUI(string board)
        {
            Shown = "leaderboard " + board + ": " + (scores.TryGetValue(board, out long best) ? best : 0);
        }
    }
}
