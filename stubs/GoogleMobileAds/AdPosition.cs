// Stand-in for Google Mobile Ads' AdPosition (GoogleMobileAds.Api).
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top
    }
}
