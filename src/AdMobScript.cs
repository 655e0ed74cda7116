using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/// <summary>
/// Shows a banner and timed interstitials, all driven by the shared countdown in
/// GM_Script.instance. Once No_AdsIAPOwned is 1, no banner is created, no interstitial is requested
/// and the countdown stops.
/// </summary>
public class AdMobScript : MonoBehaviour {

	public string IdBanner;
	public string IdInterstitial;
	public bool isBigBanner=false;
	public bool isInterstitialAuto=false;
	bool TimerPause;

	/// <summary>
	/// Seconds loaded into the countdown: 78 after an interstitial shows, 40 after a failed load,
	/// and at least 20 after a fresh touch.
	/// </summary>
	private const float TimeAfterShow = 78f;
	private const float TimeAfterError = 40f;
	private const float TimeAfterTouch = 20f;

	private BannerView bannerView;
	private InterstitialAd interstitial;
		
	void Start(){
		if(GM_Script.instance.No_AdsIAPOwned==0)
		{
			RequestBanner();
			bannerView.Show();
		}

		// Gives at least 12 seconds before the first automatic request, even if the shared timer
		// had run lower.
		if(GM_Script.instance.InterstitialTimer<12f)GM_Script.instance.InterstitialTimer = 12f;
		TimerPause = false;


	}

// BANNER --------------------------
	
	public void RequestBanner()
	{

		if(isBigBanner)
		{
			this.bannerView = new BannerView(IdBanner, AdSize.MediumRectangle, AdPosition.Top);
		}else
		{
			this.bannerView = new BannerView(IdBanner, AdSize.SmartBanner, AdPosition.Bottom);
		}
		

		// Called when an ad request has successfully loaded.
		this.bannerView.OnAdLoaded += this.HandleAdLoaded;
		// Called when an ad request failed to load.
		this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		// Called when an ad is clicked.
		this.bannerView.OnAdOpening += this.HandleAdOpening;
		// Called when the user returned from the app after an ad click.
		this.bannerView.OnAdClosed += this.HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;


		this.bannerView.LoadAd(this.createAdRequest());
	}

	public void ShowBanner()
	{
		if (this.bannerView != null) this.bannerView.Show();
	}

	public void HideBanner()
	{
		if (this.bannerView != null) this.bannerView.Hide();
	}

	public void HideDestroyBanner()
	{
		if (this.bannerView != null) 
		{
			this.bannerView.Hide();
			this.bannerView.Destroy();

		}
	}

//INTERSTITIAL ----------------------------------

	/// Loads the interstitial ad.
	public void RequestInterstitial()
	{
 

		 if(GM_Script.instance.No_AdsIAPOwned==1)return;


		// Create an interstitial.
		this.interstitial = new InterstitialAd(IdInterstitial);

		// Called when an ad request has successfully loaded.
		this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		// Called when an ad is clicked.
		this.interstitial.OnAdOpening += this.HandleInterstitialOpening;
		// Called when the user returned from the app after an ad click.
		this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

		// Load the interstitial with the request.
		this.interstitial.LoadAd(this.createAdRequest());

	}

	private AdRequest createAdRequest()
	{
		// Create an empty ad request.
		return new AdRequest.Builder()
		.Build();
	}

	private void ShowInterstitial()
	{
		if (this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
	}

// EVENT HANDL --------------------------

//BANNER

	public void HandleAdLoaded(object sender, EventArgs args)
	{
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	public void HandleAdOpening(object sender, EventArgs args)
	{
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
	}

// INTERSTITIAL
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		// The ad is shown the moment it finishes loading, so it appears when the load ends, not
		// when the request was made.
		ShowInterstitial();

		// Clearing TimerPause lets Update request again once this new countdown runs out.
		GM_Script.instance.InterstitialTimer = TimeAfterShow;
		TimerPause = false;

	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		this.interstitial.Destroy();
		GM_Script.instance.InterstitialTimer = TimeAfterError;
		TimerPause = false;

	}

	public void HandleInterstitialOpening(object sender, EventArgs args)
	{
	}

	void HandleInterstitialClosed(object sender, EventArgs args)
	{
		this.interstitial.Destroy();
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
	}

// TIMER AUTOSHOW
	void Update()
	{
				
		 if(GM_Script.instance.No_AdsIAPOwned==1)return;
		
		// The countdown keeps running even when isInterstitialAuto is off.
		if(GM_Script.instance.InterstitialTimer>0) GM_Script.instance.InterstitialTimer -= Time.deltaTime;
		
		if(!isInterstitialAuto) return;
		if(TimerPause) return;
		
		if(GM_Script.instance.InterstitialTimer<=0)
		{
			// Blocks a new request on every frame while one is pending. Only the loaded or failed
			// callbacks clear the pause.
			TimerPause = true;
			RequestInterstitial();
		} 
		
		// A new single-finger touch pushes a nearly expired countdown back to 20 s. For example, 5
		// s left becomes 20 s. This is skipped while a request is pending.
		if(Input.touches.Length==1) if(Input.touches[0].phase == TouchPhase.Began) 
			if(GM_Script.instance.InterstitialTimer<TimeAfterTouch)
			GM_Script.instance.InterstitialTimer = TimeAfterTouch;
	}


}
