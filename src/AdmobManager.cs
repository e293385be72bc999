/*
 * Shows full-screen interstitial ads through the Google Mobile Ads SDK from a single scene-wide
 * instance. Awake publishes the instance, and Start initializes the SDK and loads the first ad.
 * ShowInterstitial displays an ad only when ads are allowed and one has already loaded. Closing an
 * ad destroys it and loads a replacement, so the next ad is fetched between shows rather than at
 * show time, while the other handlers only log.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour {

	/// <summary>
	/// Static handle other scripts use to reach this component; it holds whichever instance ran
	/// Awake last.
	/// </summary>
	public static AdmobManager mInstance;

	void Awake()
	{
		mInstance = this;
	}

	void Start () 
	{
		string appId = "ca-app-pub-0000000000000000~0000000000";
		MobileAds.Initialize(appId);

		RequestInterstitial();
	}

    /// <summary>
    /// Builds a fresh request for each load, registering test devices and fixed targeting values.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new System.DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();

    }

	InterstitialAd interstitial;
	public bool canShowAD = true;
	public void RequestInterstitial()
	{
		string interstitialCode = "ca-app-pub-0000000000000000/0000000000";
		
		// Initialize an InterstitialAd.
		if (interstitial != null) {
			// Releases the previous ad before the field is overwritten with a new one.
			interstitial.Destroy ();
		}
		this.interstitial = new InterstitialAd (interstitialCode);
		
		
		// Called when an ad request has successfully loaded.
		this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
		// Called when the ad is closed.
		this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
		
		
		// Load the interstitial with the request.
		this.interstitial.LoadAd(CreateAdRequest());
	}

	public void ShowInterstitial()
	{

		// Callers can clear canShowAD to suppress ads; the NoAds preference blocks them only when
		// it is exactly the string true.
		if (!canShowAD) {
			return;
		}

		if (PlayerPrefs.GetString ("NoAds", "false") == "true") {
			return;
		}

		// Nothing is requested here when the ad is not ready; a new load starts only after a shown
		// ad is closed.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		} else {
			print ("Interstitial is not ready yet");
		}
	}

	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
		interstitial.Destroy ();
		RequestInterstitial ();
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	
	#endregion
}
