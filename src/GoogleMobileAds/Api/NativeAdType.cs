using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// The template types supported.
    public enum NativeAdType
    {
        /// <summary>
        /// Sole member, value 0, so a default NativeAdType is CustomTemplate.
        /// </summary>
        CustomTemplate
    }
}
