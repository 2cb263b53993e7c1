// Stand-in for Google Play Games' PlayGamesPlatform (GooglePlayGames). A sign-in service: the
// player is always signed in, and each leaderboard keeps the best score reported to it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, long> leaderboards = new Dictionary<string, long>();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!leaderboards.TryGetValue(board, out best) || score > best)
                leaderboards[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("[leaderboard]");
            foreach (KeyValuePair<string, long> board in leaderboards)
                Debug.Log(board.Key + ": " + board.Value);
        }
    }
}
