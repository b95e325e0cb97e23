using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// Represents an In-App purchase.
    public interface ICustomInAppPurchase
    {
        /// Gets the product identifier of the IAP.
        string ProductId { get; }

        /// Records the purchase as resolved.
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// Custom In-App Purchase processor.
    public interface ICustomInAppPurchaseProcessor
    {
        /// Processes a given purchase.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Values are implicit, 0 to 3 in declaration order; Failure is 0, so a default value reads as
    /// failure. Passed to RecordResolution to report how a purchase ended.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// Purchase should be resolved as a failure.
        Failure,

        /// Purchase was resolved sucessfully.
        Success,

        /// Purchase was canceled by the user.
        Cancelled,

        /// Purchase was for an invalid product.
        InvalidProduct
    }
}
