namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A enum that is used by an app to communicate to the Google Mobile Ads SDK whether
    /// any in-app billing action relating to the app's ICustomInAppPurchase instance triggered
    /// a purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Outcome reported back through ICustomInAppPurchase.RecordResolution.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct,
    };
}
