/*
 * Wraps a platform interstitial client behind a small API. The constructor gets a client from the
 * factory, handing it this object as its IAdListener, and creates the ad for the unit id. LoadAd,
 * IsLoaded, Show and Destroy pass straight to the client. The client's callbacks come back through
 * the explicit IAdListener methods, and only failed-to-load, opened and closed raise events.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A full-screen ad; the platform client does the work and reports back through this ad's
    /// IAdListener, which raises the matching event.
    /// </summary>
    public class InterstitialAd : IAdListener
    {
        private IGoogleMobileAdsInterstitialClient client;

        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
            // The ad is created with its unit id here, so the client has it before any LoadAd
            // request reaches it.
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }

        public void Destroy()
        {
            client.DestroyInterstitial();
        }

        void IAdListener.FireAdLoaded()
        {
        }

        void IAdListener.FireAdFailedToLoad(string message)
        {
            // An event with no subscribers is null, so each Fire method checks it before raising
            // it.
            if (AdFailedToLoad != null)
            {
                AdFailedToLoad(this, new AdFailedToLoadEventArgs() { Message = message });
            }
        }

        void IAdListener.FireAdOpened()
        {
            if (AdOpened != null)
            {
                AdOpened(this, EventArgs.Empty);
            }
        }

        void IAdListener.FireAdClosing()
        {
        }

        void IAdListener.FireAdClosed()
        {
            if (AdClosed != null)
            {
                AdClosed(this, EventArgs.Empty);
            }
        }

        void IAdListener.FireAdLeftApplication()
        {
        }
    }
}
