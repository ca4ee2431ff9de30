namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Event hooks an ad client raises toward the app; each Fire method corresponds to one stage of
    /// an ad's lifecycle, from load through leaving the app.
    /// </summary>
    internal interface IAdListener
    {
        // This callback is invoked when the ad is received.
        void FireAdLoaded();

        // This callback is invoked when an ad fails to be received.
        void FireAdFailedToLoad(string message);

        // This callback is invoked when the native UI was opened as a result
        // of user interaction.
        void FireAdOpened();

        // This callback is invoked when the UI for a native ad is about to close.
        void FireAdClosing();

        // This callback is invoked when the native UI closed.
        void FireAdClosed();

        // This callback is invoked when the user is about to return
        // to the app after tapping an ad.
        void FireAdLeftApplication();
    }
}
