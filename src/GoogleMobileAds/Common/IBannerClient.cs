using System;

namespace GoogleMobileAds.Common
{
    // This is the interface through which GoogleMobileAds.Api.BannerView talks to a specific native
    // implementation of the GoogleMobileAd.Banner (e.g. either GADUBannerView (for C# on iOS),
    // BannerClient (for Java/Android), or MockBannerClient (for testing on desktop)).
    internal interface IBannerClient
    {
        // These events mirror those in BannerView. See BannerView for their descriptions.
        event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// Failure carries AdFailedToLoadEventArgs with details; the other events carry plain
        /// EventArgs.
        /// </summary>
        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Call CreateBannerView first; LoadAd, show, hide and destroy all act on the banner it
        /// creates.
        /// </summary>
        void CreateBannerView(string adUnitId, Api.AdSize adSize, Api.AdPosition position);
        void LoadAd(Api.AdRequest request);
        void ShowBannerView();
        void HideBannerView();

        void DestroyBannerView();
    }
}
