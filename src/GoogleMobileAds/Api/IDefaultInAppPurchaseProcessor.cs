using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// Overridable Default Purchase processor, used in cases where the publisher does not register
    /// a custom IAP processor.
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Receives a completed purchase; the result's FinishPurchase tells the processor it is
        /// done.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// Returns whether a purchase of the given product is valid.
        bool IsValidPurchase(string sku);

        // Android And Billing SDK Key.
        string AndroidPublicKey { get; }

    }
}
