namespace GoogleMobileAds.Api
{
    /// IAP Result expected to be returned to the Default InApp Purchase Processor.
    public interface IInAppPurchaseResult
    {
        /// Gets the product identifier for the purchase.
        string ProductId { get; }

        /// Used to tell the processor the purchase has been completed.
        void FinishPurchase();
    }
}
