// Stand-in for Google Mobile Ads' InterstitialAd (GoogleMobileAds.Api): a load succeeds at once;
// Show plays the full-screen ad.
namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            UnityEngine.Debug.Log("[ads] full-screen ad shown");
        }

        public void Destroy()
        {
            loaded = false;
        }
    }
}
