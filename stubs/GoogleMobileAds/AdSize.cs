// Stand-in for Google Mobile Ads' AdSize (GoogleMobileAds.Api).
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }
}
