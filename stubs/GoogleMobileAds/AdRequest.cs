// Stand-in for Google Mobile Ads' AdRequest (GoogleMobileAds.Api).
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
