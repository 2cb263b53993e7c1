/*
 * Loads and shows Google Mobile Ads: Awake initializes the SDK with appID, and Start loads a
 * rewarded video, a top banner and an interstitial, then subscribes to the rewarded video's
 * events. Unity runs Awake before Start, so MobileAds.Initialize is called before any LoadAd.
 * Other scripts reach the component through Instance and call OnclickshowAd or OnTapvideo. Each of
 * those shows its ad only if it is already loaded. A granted reward calls
 * GameManager.Instance.Continue, and a closed video starts the next load.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
/// <summary>
/// Scene-wide access point for ads; the banner is requested once in Start, while the full-screen ad
/// and the rewarded video are requested again after every close.
/// </summary>
public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Cache filled on the first read of Instance.
    /// </summary>
    private static AdManager _instance;
    public static AdManager Instance
    {
        get
        {
            // The scene is searched only while the cache is empty, and the result is returned even
            // when no AdManager is found.
            if(_instance == null)
            {
                _instance = FindObjectOfType<AdManager>();
            }
            return _instance;
        }
    }

    private BannerView bannerView;
    /// <summary>
    /// The current interstitial, replaced by a new instance after each close.
    /// </summary>
    private InterstitialAd AD;
    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Ad unit and app IDs are set in the Inspector and are passed to the SDK as they stand.
    /// </summary>
    [SerializeField]
    private string appID = string.Empty;
    [SerializeField]
    private string bannerID = string.Empty;
    [SerializeField]
    private string regularAD = string.Empty;
    [SerializeField]
    private string rewardAD = string.Empty;
    public void Start()
    {
        // The rewarded video object is one shared SDK-wide instance, so the handlers added here
        // are removed again in OnDestroy.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        RequestRewardBasedVideo();
        RequestBanner();
        RequestRegularAD();
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
    }
    private void OnDestroy()
    {
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
    }
    private void Awake()
    {
        MobileAds.Initialize(appID);
    }

    private void RequestRegularAD()
    {
        AD = new InterstitialAd(regularAD);
        // Each new interstitial gets its own close handler, which starts the next load when that
        // ad closes.
        AD.OnAdClosed += HandleRegularADClosed;
        AdRequest request = new AdRequest.Builder().Build();
        AD.LoadAd(request);
    }

    public void HandleRegularADClosed(object sender, EventArgs args)
    {
        // A full-screen ad plays only once, so when it closes it is destroyed and the next one is
        // loaded.
        AD.Destroy();
        RequestRegularAD();
    }

    private void RequestBanner()
    {
        bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }
    public void RequestRewardBasedVideo()
    {
        // Skips the request while a video is already loaded, so calls from both OnTapvideo and the
        // close handler do not reload a ready ad.
        if (!rewardBasedVideo.IsLoaded())
        {
            AdRequest request = new AdRequest.Builder().Build();
            rewardBasedVideo.LoadAd(request, rewardAD);
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for ");
        // The reward is spent at once on resuming the game, and args is not read.
        GameManager.Instance.Continue();
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        RequestRewardBasedVideo();
    }

    public void OnclickshowAd()
    {
        // While the interstitial is still loading, a tap does nothing and no new load is started.
        if (AD.IsLoaded())
        {
            AD.Show();
        }
    }

    public void OnTapvideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            // When no video is ready, the tap only starts a load, so the player must tap again
            // once it has loaded.
            RequestRewardBasedVideo();
        }
    }
}
