/*
 * Hands the ads API its banner and interstitial clients, always building the Android versions and
 * passing along the listener for ad events.
 */
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds {
	internal class GoogleMobileAdsClientFactory  {
		internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener) {
			return new GoogleMobileAds.Android.AndroidBannerClient(listener);
		}
		internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener) {
			return new GoogleMobileAds.Android.AndroidInterstitialClient(listener);
		}
	}
}
