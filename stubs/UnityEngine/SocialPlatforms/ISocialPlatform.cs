// Stand-in for Unity's ISocialPlatform.
using System;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Only three members here; Unity's ISocialPlatform also declares authentication, score loading
    /// and achievement calls.
    /// </summary>
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);

        void ShowLeaderboardUI();
    }
}
