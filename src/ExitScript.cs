/*
 * Runs an exit confirmation screen. Escape or the Yes button signs out of Play Games and fades out
 * before quitting, and No fades out before loading the Menu scene. While the credits panel is
 * open, it tilts with a smoothed accelerometer reading. The inCredits flag makes every button
 * handler return early, so only Escape can close the credits. Every ref_Time seconds it asks the
 * PurchaseManager on the object named "PM" to recheck purchase status, then recolours the no-ads
 * button from GM_Script's flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;

public class ExitScript: MonoBehaviour
{	
	public Animator FadeContoler;
	public AnimationClip clip;

	public Text Version;
	public Text NoAdsButtonTxt;
	public Color ActiveButton;
	public Color InactiveButton;

	public GameObject CreditsCanvas;
	public Animator CreditsContoler;
	public AnimationClip CreditsClip;
	private bool inCredits = false;

	public AdMobScript AdMob;	
	const float ref_Time = 2.0f;		
	/// <summary>
	/// Starts at 3 seconds, so the first purchase recheck comes 3 seconds after load and each later
	/// one comes ref_Time (2) seconds after the previous.
	/// </summary>
	private float refreshTimer = 3.0f;
	// Update Accelerometer each ROUGHLY 1.0 / 6
	const float AccelerometerUpdateInterval = (1.0f/6.0f);
	const float LowPassKernelWidthInSeconds = 1.0f;
	/// <summary>
	/// (1/6) / 1 gives about 0.167, so each frame the filtered value moves roughly a sixth of the
	/// way toward the raw reading.
	/// </summary>
	private float LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds; // tweakable
	private Vector3 lowPassValue = Vector3.zero;


	void Start () 
	{
		Version.text = "Version "+Application.version;
		UpdateNoAdsButton();
        // Seeding the filter with the current reading keeps the credits tilt from easing in from
        // zero when it first appears.
        lowPassValue = Input.acceleration;
    }

	private void UpdateNoAdsButton()
	{
		if( GM_Script.instance.No_AdsIAPOwned == 1) 
		{
			NoAdsButtonTxt.color = InactiveButton;
			NoAdsButtonTxt.GetComponentInParent<Button>().interactable = false; 
		}else
		{
			NoAdsButtonTxt.color = ActiveButton;
			NoAdsButtonTxt.GetComponentInParent<Button>().interactable = true; 
		}
	}

	/// <summary>
	/// Exponential smoothing applied once per frame. For example, a previous x of 0 and a raw x of
	/// 0.6 give 0.1 after one call.
	/// </summary>
	Vector3 LowPassFilterAccelerometer()
	{
		lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, LowPassFilterFactor);
		return lowPassValue;
	}


	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{ 
			// Escape closes the credits first when they are open, and acts as Yes only otherwise.
			if(inCredits)
			{
				inCredits = false;
				CloseCredits();
			}
			else ClickYes();
		}

		if(inCredits)
		{
            Vector3 dir = Vector3.zero;

            Vector3 accelerometer = LowPassFilterAccelerometer();
            // Device y drives rotation about the x axis and device x drives rotation about the y
            // axis. Vectors longer than 1 are normalized, so after the scale by 19 the tilt stays
            // within 19 degrees.
            dir.x = -accelerometer.y;
            dir.y = accelerometer.x;
            dir.z = 0;
            if (dir.sqrMagnitude > 1) dir.Normalize();
                		  
			dir *= 19f;
			CreditsCanvas.transform.rotation = Quaternion.Euler(dir);
		}
		else CreditsCanvas.transform.rotation = Quaternion.Euler(Vector3.zero);

		

		refreshTimer -= Time.deltaTime;
		if(refreshTimer<=0)
		{
			GameObject _PM = GameObject.Find("PM");
			if(_PM!=null)
			{
				PurchaseManager PM = _PM.GetComponent<PurchaseManager>();
				PM.CheckIAP_Status();
			}

			// Runs even when no "PM" object exists, so the button still follows GM_Script's flag.
			UpdateNoAdsButton();
			refreshTimer = ref_Time;
		}

		

	
	}
	
	// Выход из приложения
	private void ExitGame () 
	{
		Application.Quit();
	}
		
	private void LoadMainMenu()
	{
		SceneManager.LoadScene("Menu");
	}

    public void ClickYes()
    {
		if(inCredits) return;

		AdMob.HideDestroyBanner();
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();

		FadeContoler.SetBool("FadeOut",true);
		// Quitting waits for the fade clip to finish playing.
		Invoke ("ExitGame", clip.length);
    }

    public void ClickNo()
    {
		if(inCredits) return;

		AdMob.HideDestroyBanner();
		FadeContoler.SetBool("FadeOut",true);
		Invoke ("LoadMainMenu", clip.length);
    }
	
	public void ClickRateMe()
    {
		if(inCredits) return;

			Time.timeScale = 0f;
			try
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.GardaNia.Real_15Th_Puzzle");

			}catch(Exception ex){Debug.Log("OpenURL " + ex.Message);}
			Time.timeScale = 1f;
    }

	public void ClickCredits()
    {
		if(inCredits) return;

		AdMob.HideDestroyBanner();
		inCredits= true;
		CreditsCanvas.GetComponent<Canvas>().enabled = true;
		CreditsContoler.SetBool("Show",true);
    }

	private void CloseCredits()
	{
		CreditsContoler.SetBool("Show",false);
		// The canvas stays enabled until the hide animation has had its full clip length.
		Invoke ("DeactivateCreditsCanvas", CreditsClip.length);
	}

	private void DeactivateCreditsCanvas()
	{
		CreditsCanvas.GetComponent<Canvas>().enabled = false;
	}

	public void OnClickPurchase()
	{
		if( GM_Script.instance.No_AdsIAPOwned == 1) return;
		if(inCredits) return;

		Time.timeScale = 0f;
		GameObject _PM = GameObject.Find("PM");
		if(_PM!=null)
		{
			PurchaseManager PM = _PM.GetComponent<PurchaseManager>();
			PM.BuyNonConsumable();

			// Recolours the button straight after the purchase call; the periodic refresh in
			// Update catches a status that changes later.
			UpdateNoAdsButton();
		}
		Time.timeScale = 1f;
	

	}

	public void OnClickMoreGames()
	{
		if(inCredits) return;

		try
		{ 
            Application.OpenURL("https://play.google.com/store/apps/developer?id=GardaNia");
        }catch(Exception ex){Debug.Log("OpenURL " + ex.Message);}
	}	
}
