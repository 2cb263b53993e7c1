// Stand-in for Google Mobile Ads' BannerView (GoogleMobileAds.Api): a load succeeds and the banner
// shows at once.
namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            UnityEngine.Debug.Log("[ads] banner shown at the " + position);
        }
    }
}
