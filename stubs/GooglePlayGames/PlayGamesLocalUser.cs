// Stand-in for Google Play Games' PlayGamesLocalUser (GooglePlayGames): a sign-in always succeeds.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        SignInStatus status = SignInStatus.NotAuthenticated;

        public bool authenticated
        {
            get { return status == SignInStatus.Success; }
        }

        public void Authenticate(Action<bool> callback)
        {
            status = SignInStatus.Success;
            callback(true);
        }
    }
}
