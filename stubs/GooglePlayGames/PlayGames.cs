// Stand-in for Google Play Games, a sign-in and leaderboard service: a local player signs in, and
// the best score of each leaderboard is kept for this run.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        /// <summary>
        /// The configuration argument is ignored, unlike the real platform, which builds its client
        /// from it.
        /// </summary>
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { instance = new PlayGamesPlatform(); }

        /// <summary>Makes this service Social's platform.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }

        public string GetIdToken() { return user.token; }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.ContainsKey(board) || best[board] < score) best[board] = score;
            // The callback always gets true at once; the real service reports whether the server
            // took the score.
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> board in best) Debug.Log("leaderboard " + board.Key + ": local player " + board.Value);
        }

        class LocalUser : ILocalUser
        {
            internal string token = "";

            public bool authenticated { get { return token != ""; } }

            public void Authenticate(Action<bool> callback)
            {
                token = Guid.NewGuid().ToString();
                Debug.Log("games: local player signed in");
                callback(true);
            }
        }
    }
}
