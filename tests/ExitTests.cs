/*
 * Drives the exit screen through its buttons: the store pages, a declined or already owned no-ads
 * purchase, the tilting credits panel, and Yes, which quits after a fade, or No, which returns to
 * the menu.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ExitTests : GameTest
{
	[Fact]
	public void Exit_screen_opens_pages_refuses_the_unpaid_purchase_shows_credits_and_quits ()
	{
		Start ("Exit");
		Assert.Equal ("Version 1.0", Part<Text> ("Version").text);
		Assert.Contains ("[ads] banner MediumRectangle Top shown", Printed);
		Run ("click RateMe", "click MoreGames");
		Assert.Contains ("[app] open https://play.google.com/store/apps/details?id=", Printed);
		Assert.Contains ("[app] open https://play.google.com/store/apps/developer?id=", Printed);
		Run ("click NoAds", "wait 3");
		Assert.Contains ("[store] purchase no_ads declined", Printed);
		Assert.Equal (0, GM.No_AdsIAPOwned);
		Assert.True (Part<Button> ("NoAds").interactable);

		Run ("click ShowCredits", "tilt 3 0 0", "wait 1");
		Assert.True (Part<Canvas> ("Credits").enabled);
		Assert.InRange (GameObject.Find ("Credits").transform.rotation.eulerAngles.y, 18.9f, 19f);
		// While the credits are open, No and Yes change nothing: the screen stays and no quit is
		// printed until Escape closes them.
		Run ("click No", "click Yes", "wait 1.1");
		Assert.NotNull (GameObject.Find ("Exit"));
		Assert.DoesNotContain ("[app] quit", Printed);
		Run ("key Escape", "wait 0.6");
		Assert.False (Part<Canvas> ("Credits").enabled);

		// Yes destroys the banner and signs out at once; the quit follows a second later.
		Run ("click Yes");
		Assert.Contains ("[ads] banner MediumRectangle Top destroyed", Printed);
		Assert.False (Social.localUser.authenticated);
		Assert.True (Part<Animator> ("Exit").GetBool ("FadeOut"));
		Run ("wait 1");
		Assert.EndsWith ("[app] quit", Printed.Trim ());

		Start ("Exit");
		Run ("click No", "wait 1.1");
		Assert.NotNull (GameObject.Find ("MenuScript"));
	}

	[Fact]
	public void A_no_ads_receipt_found_by_the_status_check_stops_the_ads_and_disables_the_button ()
	{
		StoreStandIn.Owned.Add (PurchaseManager.kProductIDNoAds);
		try {
			Start ("Exit");
			// The owned receipt takes effect between 2.9 and 3.1 seconds after the start, and only
			// then is the button disabled and greyed.
			Run ("wait 2.9");
			Assert.Equal (0, GM.No_AdsIAPOwned);
			Run ("wait 0.2");
			Assert.Equal (1, GM.No_AdsIAPOwned);
			Assert.False (Part<Button> ("NoAds").interactable);
			Assert.Equal (new Color (0.5f, 0.5f, 0.5f), Part<Text> ("NoAdsText").color);
			Run ("click No", "wait 1.1");
			Assert.DoesNotContain ("SmartBanner", Printed);
		} finally {
			// Clearing in finally keeps the receipt from reaching later tests.
			StoreStandIn.Owned.Clear ();
		}
	}
}
