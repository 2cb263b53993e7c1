// Stand-in for Google Mobile Ads' MobileAds (GoogleMobileAds.Api). An ad service: no ads are fetched.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            UnityEngine.Debug.Log("[ads] initialised");
        }
    }
}
