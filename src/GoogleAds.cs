/*
 * Wraps Google Mobile Ads for the game. It loads an interstitial and a rewarded video on Start,
 * keeps one static banner, and in Update acts on static request flags that other scripts set.
 * Closing an interstitial or a rewarded video starts a fresh load, so one is ready for the next
 * request. When a rewarded video pays out, the static AdsNum set by the caller decides which game
 * flag is raised: 1 for BlockController's double reward, 2 for GamePlayMgr's balloon bonus and 3
 * for GamePlayMgr's animal change.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.Events;

public class GoogleAds : MonoBehaviour
{

    private InterstitialAd mInterstitialAd;

    [SerializeField]
    private string adUnitId_Android = "YOUR_REWARDED_AD_UNIT_ID";
    #region reward
    [SerializeField]
    public UnityEvent OnRewardedVideoLoaded;
    [SerializeField]
    public UnityEvent OnRewardedBasedVideoFailedToLoad;
    [SerializeField]
    public UnityEvent OnRewardBasedVideoOpened;
    [SerializeField]
    public UnityEvent OnRewardBasedVideoStarted;
    [SerializeField]
    public UnityEvent OnRewardBasedVideoRewarded;
    [SerializeField]
    public UnityEvent OnRewardBasedVideoClosed;
    [SerializeField]
    public UnityEvent OnRewardBasedVideoLeftApplication;

    /// <summary>
    /// Holds the shared RewardBasedVideoAd.Instance singleton.
    /// </summary>
    private RewardBasedVideoAd mRewardedBasedVideo;

    private bool rewardBasedEventHandlersSet = false;
    #endregion
    private AdRequest m_request;  
    /// <summary>
    /// True once the current interstitial has closed, so requestNewInterstitial destroys it before
    /// replacing it. On the first call it is false and nothing is destroyed.
    /// </summary>
    bool is_Close_mInterstitialAd = false;
    // One banner for the session: each scene's GoogleAds replaces the one before it.
    private static BannerView bannerView;

    /// <summary>
    /// Request flags are polled and cleared in Update, so callers in any scene only set them; each
    /// takes effect on the next frame of a live GoogleAds.
    /// </summary>
    public static bool googleRewardVideoShow = false;
    public static bool noAdsChk = false;
    public static bool bannerShow = false;
    public static bool InterstitialChk = false;
    /// <summary>
    /// Set by the caller before googleRewardVideoShow and read when the reward arrives; Start
    /// resets it to 0.
    /// </summary>
    public static int AdsNum = 0;

    void Start()
    {
        InterstitialChk = false;
        requestNewInterstitial();
        RequestRewardBasedVideo();
        AdsNum = 0;
    }
    void Update ()
    {
        // While GM.noAdsChk is true, InterstitialChk is neither shown nor cleared, so it stays
        // set.
        if(GM.noAdsChk == false)
        {
            if (InterstitialChk)
            {
                InterstitialChk = false;
                InterstitialShow();
            }
        }
        if (googleRewardVideoShow == true)
        {
            googleRewardVideoShow = false;
            showAds();
        }
        // This class's own static noAdsChk, not GM.noAdsChk, hides the existing banner once.
        if(noAdsChk == true)
        {
            noAdsChk = false;
            if (bannerView != null)
                bannerView.Hide();
        }
        if(bannerShow == true)
        {
            bannerShow = false;
            if(GM.noAdsChk == false)
            {
                RequestBanner();
            }            
        }
    }
    void requestNewInterstitial()
    {
        if (is_Close_mInterstitialAd)
            mInterstitialAd.Destroy();

        mInterstitialAd = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        AdRequest request = new AdRequest.Builder().Build();
        mInterstitialAd.LoadAd(request);
        // Register for ad events.
        mInterstitialAd.OnAdClosed += AdListener;
        is_Close_mInterstitialAd = false;
    }
    /// <summary>
    /// OnAdClosed handler. It marks the ad closed, then loads a replacement, which registers this
    /// handler on the new ad.
    /// </summary>
    void AdListener(object sender, EventArgs args)
    {
        is_Close_mInterstitialAd = true;
        requestNewInterstitial();
    }

    void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        // The banner before it is destroyed; a 320x50 banner is created at the bottom of the screen.
        if (bannerView != null)
            bannerView.Destroy();
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the banner with the request.
        bannerView.LoadAd(request);

        bannerView.Show();
    }

    /// <summary>
    /// If nothing is loaded it raises BlockController.noadsChk and AdsNum stays as the caller set
    /// it.
    /// </summary>
    void showAds()
    {
        if (mRewardedBasedVideo.IsLoaded())
        {
            mRewardedBasedVideo.Show();
        }
        else
        {
            BlockController.noadsChk = true;// 광고 없다고 얼럿창 띄울 플래그
        }
    }

    void InterstitialShow()
    {
        // If the ad is not loaded, the request is dropped, because Update has already cleared
        // InterstitialChk.
        if (mInterstitialAd.IsLoaded())
        {
            mInterstitialAd.Show();
        }
    }

    #region reward
    private void RequestRewardBasedVideo()
    {
        // Get singleton reward based video ad reference.
        this.mRewardedBasedVideo = RewardBasedVideoAd.Instance;
        // The request is built once and reused for every reload.
        m_request = m_request ?? new AdRequest.Builder().Build();
        // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
        if (!rewardBasedEventHandlersSet)
        {
            this.mRewardedBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            this.mRewardedBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            this.mRewardedBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            this.mRewardedBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            this.mRewardedBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            this.mRewardedBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            this.mRewardedBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
            rewardBasedEventHandlersSet = true;
        }
        this.mRewardedBasedVideo.LoadAd(m_request, this.adUnitId_Android);
    }
    private void HandleRewardBasedVideoLoaded(object sender, EventArgs e)
    {
        OnRewardedVideoLoaded.Invoke();
        Debug.Log("OnRewardedVideoLoaded()", this);
    }
    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        OnRewardedBasedVideoFailedToLoad.Invoke();
        Debug.Log("OnRewardedBasedVideoFailedToLoad()", this);
    }
    private void HandleRewardBasedVideoOpened(object sender, EventArgs e)
    {
        this.OnRewardBasedVideoOpened.Invoke();
        Debug.Log("OnRewardBasedVideoOpened()", this);
    }
    private void HandleRewardBasedVideoStarted(object sender, EventArgs e)
    {
        this.OnRewardBasedVideoStarted.Invoke();
        Debug.Log("OnRewardBasedVideoStarted()", this);
    }
    private void HandleRewardBasedVideoClosed(object sender, EventArgs e)
    {
        this.OnRewardBasedVideoClosed.Invoke();
        Debug.Log("OnRewardBasedVideoClosed()", this);
        // A new video is loaded right after close so the next request can show one.
        RequestRewardBasedVideo();
    }
    private void HandleRewardBasedVideoLeftApplication(object sender, EventArgs e)
    {
        this.OnRewardBasedVideoLeftApplication.Invoke();
        Debug.Log("OnRewardBasedVideoLeftApplication()", this);
    }
    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        this.OnRewardBasedVideoRewarded.Invoke();
        // Any other AdsNum, such as 0, only fires the UnityEvent.
        if(AdsNum == 1)
        {
            BlockController.resultDubleRewardChk = true;
            BlockController.dubbleBonusChk = true;
        }
        else if(AdsNum == 2)
        {
            GamePlayMgr.bonusAdsViewChk = true;
        }
        else if (AdsNum == 3)// 혹시 몰라서
        {
            GamePlayMgr.modeChangeChk = true;
        }
    }

    #endregion

}
