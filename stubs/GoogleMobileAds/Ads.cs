// Stand-in for Google Mobile Ads, an ad service: every request loads at once and each show runs
// its events in order, printing a line. A test may set "no fill" (AdStandIn.noFill).
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    internal static class AdStandIn
    {
        internal static bool noFill;
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        readonly int width, height;

        public AdSize(int width, int height) { this.width = width; this.height = height; }
        public override string ToString() { return width + "x" + height; }
    }

    public class Reward : EventArgs { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        readonly AdSize size;
        readonly AdPosition position;
        bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { size = adSize; this.position = position; }

        public void LoadAd(AdRequest request) { loaded = !AdStandIn.noFill; }
        public void Show() { if (loaded) Debug.Log("ads: banner " + size + " shown at " + position); }
        public void Hide() { Debug.Log("ads: banner hidden"); }
        public void Destroy() { Debug.Log("ads: banner destroyed"); }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request) { loaded = !AdStandIn.noFill; }
        public bool IsLoaded() { return loaded; }
        public void Destroy() { loaded = false; }

        public void Show()
        {
            loaded = false;
            Debug.Log("ads: interstitial shown");
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public bool IsLoaded() { return loaded; }

        /// <summary>
        /// This stub loads at once and raises OnAdLoaded or OnAdFailedToLoad before returning; the
        /// real plugin loads over the network and raises them later.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = !AdStandIn.noFill;
            if (loaded) Raise(OnAdLoaded, EventArgs.Empty);
            else Raise(OnAdFailedToLoad, new AdFailedToLoadEventArgs());
        }

        /// <summary>
        /// This stub runs opening, started, rewarded and closed in one call without playing any
        /// video, and its Reward has no type or amount, unlike the real plugin.
        /// </summary>
        public void Show()
        {
            loaded = false;
            Debug.Log("ads: rewarded video shown");
            Raise(OnAdOpening, EventArgs.Empty);
            Raise(OnAdStarted, EventArgs.Empty);
            Raise(OnAdRewarded, new Reward());
            Raise(OnAdClosed, EventArgs.Empty);
        }

        void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null) handler(this, args);
        }
    }
}
