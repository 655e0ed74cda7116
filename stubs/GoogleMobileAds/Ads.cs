// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): a banner or interstitial loads at
// once and raises its loaded event, or failed-to-load while a test sets FailToLoad; showing,
// hiding and destroying print a line. No ad service is reached.
using System;

#pragma warning disable 67 // the opening, closed and leaving events are never raised here

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ("SmartBanner");
		public static readonly AdSize MediumRectangle = new AdSize ("MediumRectangle");
		readonly string name;

		AdSize (string name) => this.name = name;
		public override string ToString () => name;
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		readonly string text;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) => text = "[ads] banner " + adSize + " " + position;

		/// <summary>
		/// Raises OnAdLoaded before returning and never fails, unlike the plugin, which fetches an
		/// ad and raises loaded or failed-to-load later.
		/// </summary>
		public void LoadAd (AdRequest request)
		{
			Console.WriteLine (text + " loaded");
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public void Show () => Console.WriteLine (text + " shown");
		public void Hide () => Console.WriteLine (text + " hidden");
		public void Destroy () => Console.WriteLine (text + " destroyed");
	}

	public class InterstitialAd
	{
		public static bool FailToLoad;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd (string adUnitId)
		{
		}

		/// <summary>
		/// Also answers before returning; FailToLoad, which the plugin lacks, picks failure.
		/// </summary>
		public void LoadAd (AdRequest request)
		{
			loaded = !FailToLoad;
			Console.WriteLine ("[ads] interstitial " + (loaded ? "loaded" : "failed to load"));
			if (loaded)
				OnAdLoaded?.Invoke (this, EventArgs.Empty);
			else
				OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		public bool IsLoaded () => loaded;
		public void Show () => Console.WriteLine ("[ads] interstitial shown");

		public void Destroy ()
		{
			loaded = false;
			Console.WriteLine ("[ads] interstitial destroyed");
		}
	}
}
