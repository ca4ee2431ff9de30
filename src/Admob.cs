/*
 * Keeps a single ad manager that loads a top smart banner and an interstitial on waking, then
 * shows full-screen ads on request with a 60-second cooldown. ShowInterstitial prefers the loaded
 * interstitial, falls back to Unity Ads, and otherwise reloads the interstitial; closing one also
 * reloads it.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class Admob : MonoBehaviour {

	public string bannerAdID = string.Empty;
	public string interstitialAdID = string.Empty;
	BannerView bannerView;
	InterstitialAd interstitial;
	 
	/// <summary>
	/// Set by the first instance to wake; any later copy destroys its own game object.
	/// </summary>
	public static Admob instance = null;
	/// <summary>
	/// While false, ShowInterstitial does nothing; showNewInter sets it back 60 seconds after a
	/// shown ad.
	/// </summary>
	private bool canShowNewInter = true;

	void Awake() {

		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		} else {
			instance = this;
		}
		RequestBanner();
        RequestInterstitial();
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void RequestBanner()
	{
		string adUnitId = bannerAdID;

		// Create a smart banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Register for ad events.
		bannerView.AdLoaded += BannerViewAdLoaded;
		// Load a banner ad.
		bannerView.LoadAd(request);
	}

	private void RequestInterstitial()
	{
		string adUnitId = interstitialAdID;

		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Register for ad events.
		interstitial.AdClosed += InterstitialAdClosed;
		interstitial.AdOpened += InterstitialAdOpen;
		interstitial.AdFailedToLoad += InterstitialAdLoadFailed;
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}

	public void showNewInter(){
		canShowNewInter = true;
	}

	public void ShowInterstitial()
	{
		if (canShowNewInter) {
			if (interstitial != null) {
				if (interstitial.IsLoaded ()) {
					interstitial.Show ();
					canShowNewInter = false;
					// Invoke looks the method up by name, so renaming showNewInter would leave the
					// cooldown stuck.
					Invoke("showNewInter", 60f);
				} else {

						if (Advertisement.IsReady())
						{
							Advertisement.Show();
							canShowNewInter = false;
							Invoke("showNewInter", 60f);

						} else {
						// Neither ad is ready, so nothing shows and the cooldown stays open, while
						// a fresh interstitial starts loading for the next call.
						interstitial.Destroy ();
						RequestInterstitial ();
							
						}
				}
			} else {
				

						if (Advertisement.IsReady())
						{
							Advertisement.Show();
							canShowNewInter = false;
							Invoke("showNewInter", 60f);
						}
				
			}
		}
	}

	public void ShowBanner()
	{
		bannerView.Show ();
	}

	public void HideBanner()
	{
		if(bannerView != null)
			bannerView.Hide ();
	}


	public void InterstitialAdClosed(object sender, System.EventArgs args){
		print ("InterstitialAdClosed event received.");
		// An interstitial shows once, so a new one is requested as soon as it closes.
		interstitial.Destroy ();
		RequestInterstitial ();
	}

	public void InterstitialAdOpen(object sender, System.EventArgs args){
		print ("InterstitialAdOpen event received.");
	}

	public void InterstitialAdLoadFailed(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args){
		print ("InterstitialAdLoadFailed event received." + args.Message);
	}

	void BannerViewAdLoaded(object sender, System.EventArgs args)
	{
		// Keeps the banner hidden if it finishes loading while the main menu is showing.
		if (UIController.instance.GetCurrentVisiblePage () == "MainMenu") {
			bannerView.Hide ();
		}
	}
}
