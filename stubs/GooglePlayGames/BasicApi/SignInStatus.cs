// Stand-in for Google Play Games' SignInStatus (GooglePlayGames.BasicApi).
namespace GooglePlayGames.BasicApi
{
    public enum SignInStatus
    {
        Success,
        NotAuthenticated
    }
}
