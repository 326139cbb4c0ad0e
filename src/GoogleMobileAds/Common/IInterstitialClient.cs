namespace GoogleMobileAds.Common
{
    using Api;
    using System;

    // This interface is required in order to enable testing of the Interstitial class,
    // which makes calls to platform-specific native code.
    internal interface IInterstitialClient
    {
        // Raised when an ad is loaded into the interstitial.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad has failed to load into the interstitial.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when an ad is shown.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the ad click caused the user to leave the application. This event
        // can be used as a hook to Pause your game. If you'd like to keep your audio
        // playing, or you don't want to manage pausing in your game, ignore this event.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates the interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an interstitial ad.
        void LoadAd(AdRequest request);

        // Checks if an interstitial ad has been successfully loaded and assets are ready
        // for display.
        bool IsLoaded();

        // Displays the interstitial ad on screen.
        //
        // NOTE: On iOS, this method will not work if the interstitial ad has not been
        // preloaded. You can use the IsLoaded() method to ensure that it is preloaded
        // before invoking Show().
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
