// Stand-in for Google Mobile Ads' Reward (GoogleMobileAds.Api).
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
    }
}
