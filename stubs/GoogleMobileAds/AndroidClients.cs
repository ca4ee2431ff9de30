// Stand-in for the Google Mobile Ads Android clients (GoogleMobileAds.Android), which talk to the ad network on a
// device. Here every LoadAd is filled at once (the listener's FireAdLoaded); showing an interstitial fires opened,
// then closed, as no player is there to close it; show and hide print a line.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
	internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
	{
		readonly IAdListener listener;
		string adUnitId;

		public AndroidBannerClient (IAdListener listener) { this.listener = listener; }

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd (AdRequest request) { listener.FireAdLoaded (); }
		public void ShowBannerView () { Engine.Print ("[AdMob] banner '" + adUnitId + "' shown"); }
		public void HideBannerView () { Engine.Print ("[AdMob] banner '" + adUnitId + "' hidden"); }
		public void DestroyBannerView () { }
	}

	internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		readonly IAdListener listener;
		string adUnitId;
		bool loaded;

		public AndroidInterstitialClient (IAdListener listener) { this.listener = listener; }

		public void CreateInterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			listener.FireAdLoaded ();
		}

		public bool IsLoaded () { return loaded; }

		public void ShowInterstitial ()
		{
			Engine.Print ("[AdMob] interstitial '" + adUnitId + "' shown");
			loaded = false;
			listener.FireAdOpened ();
			listener.FireAdClosed ();
		}

		public void DestroyInterstitial () { loaded = false; }
	}
}
