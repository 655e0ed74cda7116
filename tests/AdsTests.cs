/*
 * Checks the menu banner, the shared interstitial countdown and its reset after a show (about 78
 * s) or a failed load (about 40 s), and that quitting a puzzle requests an interstitial every
 * other time.
 */
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void Menu_shows_its_banner_and_requests_interstitials_on_the_shared_countdown ()
	{
		Start ("Menu");
		Assert.Contains ("[ads] banner SmartBanner Bottom shown", Printed);
		Assert.InRange (GM.InterstitialTimer, 11.9f, 12f);
		// Five seconds take the countdown from 12 to 7, and after the tap it reads 20.
		Run ("wait 5", "tap 1000 400");
		Assert.Equal (20, GM.InterstitialTimer, 1);
		Run ("wait 19.9");
		Assert.DoesNotContain ("[ads] interstitial", Printed);
		Run ("wait 0.2");
		Assert.Contains ("[ads] interstitial loaded\n[ads] interstitial shown", Printed.Replace ("\r", ""));
		Assert.InRange (GM.InterstitialTimer, 77.5f, 78f);

		InterstitialAd.FailToLoad = true;
		try {
			GM.InterstitialTimer = 0.01f;
			Run ("wait 0.04");
		} finally {
			InterstitialAd.FailToLoad = false;
		}
		Assert.Contains ("[ads] interstitial failed to load", Printed);
		Assert.InRange (GM.InterstitialTimer, 39.9f, 40f);
		Tap ("Play");
		Assert.Contains ("[ads] banner SmartBanner Bottom hidden\n[ads] banner SmartBanner Bottom destroyed", Printed.Replace ("\r", ""));
	}

	[Fact]
	public void A_quit_game_requests_an_interstitial_every_other_time_once_the_countdown_ran_out ()
	{
		Start ("15Th_", "PuzzleSize=3");
		for (int game = 0; game < 3; game++) {
			WaitForShuffle ();
			GM.InterstitialTimer = 0;
			// Clearing the flag before the first game makes games one and three show an
			// interstitial and game two skip it.
			if (game == 0)
				GM.InterstitialPrevShown = false;
			Run ("key Escape", "key Escape", "wait 1.6");
			Tap ("Play");
		}
		Assert.Equal (2, Regex.Matches (Printed, "interstitial shown").Count);
	}
}
