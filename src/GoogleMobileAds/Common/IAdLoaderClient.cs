using System;

namespace GoogleMobileAds.Common
{
    // This is the interface through which GoogleMobileAds.Api.AdLoader talks to a specific
    // native implementation of the GoogleMobileAd.AdLoader (e.g. either
    // GADUAdLoader (for C# on iOS), AdLoaderClient (for Java on Android),
    // or MockAdLoaderClient (for testing on desktop)).
    internal interface IAdLoaderClient
    {
        // These events are raised when the AdLoader fails to load an ad, and when
        // a single CustomNativeTemplate is loaded, respectively.
        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
        /// <summary>
        /// Subscribe before calling LoadAd, since only one of these two events reports the outcome
        /// of each request.
        /// </summary>
        event EventHandler<Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad.
        void LoadAd(Api.AdRequest request);
    }
}
