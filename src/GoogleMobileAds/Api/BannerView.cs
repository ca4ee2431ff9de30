/*
 * Wraps a banner ad around a platform client. The constructor gets the client from a factory,
 * passing itself as the listener, and creates the banner; after that LoadAd, Show and Hide forward
 * straight to the client. The client reports back through the explicit IAdListener methods. Only a
 * finished load raises an event here, AdLoaded, and the other callbacks do nothing.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A banner ad; the platform client does the work and reports back through this view's
    /// IAdListener, which raises the matching event.
    /// </summary>
    public class BannerView : IAdListener
    {
        private IGoogleMobileAdsBannerClient client;

        public event EventHandler<EventArgs> AdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowBannerView();
        }

        public void Hide()
        {
            client.HideBannerView();
        }

        void IAdListener.FireAdLoaded()
        {
            // With no subscribers the event field is null, hence the check.
            if (AdLoaded != null)
            {
                AdLoaded(this, EventArgs.Empty);
            }
        }

        void IAdListener.FireAdFailedToLoad(string message)
        {
        }

        void IAdListener.FireAdOpened()
        {
        }

        void IAdListener.FireAdClosing()
        {
        }

        void IAdListener.FireAdClosed()
        {
        }

        void IAdListener.FireAdLeftApplication()
        {
        }
    }
}
