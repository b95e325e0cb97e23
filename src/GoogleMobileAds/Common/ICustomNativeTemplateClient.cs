using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This is the interface through which GoogleMobileAds.Api.CustomNativeTemplateAd talks to a
    // specific native implementation of the custom native template (i.e.
    // GADUCustomNativeAd for C# on iOS, CustomNativeTemplateClient for Java on Android,
    // or MockCustomNativeTemplateClient for testing on desktop).
    internal interface ICustomNativeTemplateClient
    {
        // Gets the template Id of this ad.
        string GetTemplateId();

        // Gets an image by asset name, as a byte[] of the raw bytes of the PNG/JPG in the ad.
        byte[] GetImageByteArray(string key);

        // Gets a list of available asset names.
        List<string> GetAvailableAssetNames();

        // Gets a string asset by asset name.
        string GetText(string key);

        // Performs the click action associated with the provided asset.
        void PerformClick(string assetName);

        // Records an impression attributed to this ad.
        void RecordImpression();
    }
}
