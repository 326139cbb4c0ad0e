namespace GoogleMobileAds.Api
{
    /// This interface should be implemented by a type used by the Google Mobile
    /// Ads SDK, when communicating to Google backend when a custom in-app purchase
    /// is initiated within an ad, that requires resolution from the game/app,
    /// such as for non-virtual currency type of in-app products.
    public interface ICustomInAppPurchase
    {
        /// This property needs to return the product ID of the item that this
        /// In-App Purchase represents. This is QA'ed against the SKUs / AppStore
        /// products that has been registered to the app that has requested ad.
        string ProductId { get; }

        /// This function should call through the native API to communicate to the
        /// Mobile Ads SDK, whether the In-App purchase event that triggered this
        /// ICustomInAppPurchase interface (enclosed within the ad) was successfully
        /// completed, or failed.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
