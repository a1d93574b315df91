// Stand-in for the Play Games sign-in and leaderboard service (UnityEngine.Social,
// UnityEngine.SocialPlatforms and GooglePlayGames). The service is not rebuilt: the local player
// signs in at once; scores, achievement progress and events are kept in memory; the board and
// achievement screens are printed to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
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
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; internal set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        private class Score : IScore
        {
            public string leaderboardID { get; set; }
            public long value { get; set; }

            public string formattedValue
            {
                get { return value.ToString(CultureInfo.InvariantCulture); }
            }
        }

        private static LocalUser user = new LocalUser();
        private static readonly List<Score> scores = new List<Score>();

        /// <summary>Achievement id to its last reported progress.</summary>
        public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

        /// <summary>Event id to its count.</summary>
        public static readonly Dictionary<string, uint> Events = new Dictionary<string, uint>();

        public static ILocalUser localUser
        {
            get { return user; }
        }

        /// <summary>Forgets the sign-in, the scores, the achievements and the events.</summary>
        public static void Reset()
        {
            user = new LocalUser();
            scores.Clear();
            Achievements.Clear();
            Events.Clear();
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores.Add(new Score { leaderboardID = board, value = score });
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Achievements[achievementID] = progress;
            callback(true);
        }

        /// <summary>The scores reported to the board, lowest first: the boards read back hold race times in hundredths.</summary>
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            callback(scores.Where(s => s.leaderboardID == leaderboardID).OrderBy(s => s.value).ToArray<IScore>());
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements: " + string.Join(", ", Achievements.Select(a => a.Key + " " + a.Value + "%")));
        }

        internal static void ShowLeaderboard(string board)
        {
            string[] entries = scores.Where(s => s.leaderboardID == board).OrderBy(s => s.value).Select(s => s.formattedValue).ToArray();
            Console.WriteLine("Leaderboard " + board + ": " + string.Join(", ", entries));
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class EventsClient
    {
        public void IncrementEvent(string eventId, uint stepsToIncrement)
        {
            UnityEngine.Social.Events.TryGetValue(eventId, out uint count);
            UnityEngine.Social.Events[eventId] = count + stepsToIncrement;
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public EventsClient Events { get; } = new EventsClient();

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            UnityEngine.Social.ShowLeaderboard(leaderboardId);
        }
    }
}
