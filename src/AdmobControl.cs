/*
 * Shows Google Mobile Ads banners and interstitials through static calls, but only when Admob is
 * the chosen network. The first instance made survives scene loads, and any later copy destroys
 * itself. At Start the instance loads a hidden top smart banner and an interstitial. Each time an
 * interstitial closes, a fresh one is loaded. The static methods do nothing when no instance
 * exists. In test mode every request registers the simulator and testDeviceID as test devices.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System;
public class AdmobControl : MonoBehaviour {

	public bool testMode; // turn to false before publish

	public string bannerID = "YOUR_BANNER_ID";
	public string interstitialID = "YOUR_BANNER_INTERSTITIAL_ID";
	public string testDeviceID = "YOUR_DEVICE_ID";

	BannerView bannerAd;
	InterstitialAd interstitialAd;
	/// <summary>
	/// Handle of the pending wait-then-show coroutine, kept so a new show request can stop it
	/// first.
	/// </summary>
	Coroutine interstitialCoroutine;

	//For Initialization: 
	static AdmobControl instance = null;
	void Awake()
	{
		if(AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
		{
			if(instance == null)
			{
				instance = this;
				DontDestroyOnLoad(this); // to persist between scenes
			}
			else if(this != instance)
			{
				// A second copy, for example from reloading a scene that contains one, removes its
				// whole GameObject so that only the first instance serves the static calls.
				Destroy(gameObject);
				return;
			}
		}
	}

	// Use this for initialization
	void Start () {
		if(AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
		{
			if(this!=instance) return; // only plays for the first time
			
			GetBannerAd();
			GetInterstitialAd();
		}
	}

	void GetBannerAd()
	{
		bannerAd = new BannerView(bannerID, AdSize.SmartBanner, AdPosition.Top);

		AdRequest request;
		if(testMode)
		{
			request = new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).AddTestDevice(testDeviceID).Build();
		}
		else
		{
			request = new AdRequest.Builder().Build();
		}
		
		bannerAd.LoadAd(request);
		// The banner loads hidden and appears only when ShowBanner is called.
		bannerAd.Hide();
	}

	void GetInterstitialAd()
	{
		// An interstitial is shown once and then replaced, so the old object is destroyed before a
		// new one is created and loaded.
		if(interstitialAd != null)
		{
			interstitialAd.Destroy();
		}
		
		interstitialAd = new InterstitialAd(interstitialID);
		// Removing before adding keeps this handler subscribed exactly once.
		interstitialAd.AdClosed -= InterstitialDelegate;
		interstitialAd.AdClosed += InterstitialDelegate;
		
		AdRequest request;
		if(testMode)
		{
			request = new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).AddTestDevice(testDeviceID).Build();
		}
		else
		{
			request = new AdRequest.Builder().Build();
		}
		
		interstitialAd.LoadAd(request);
	}

	/// <summary>
	/// Runs when a shown interstitial closes and loads the next one, so a later show request
	/// usually finds an ad ready.
	/// </summary>
	public void InterstitialDelegate(object sender, EventArgs args)
	{
		GetInterstitialAd();
	}

	// -------------------------------------------------------------------------------
	// Instance Methods
	// -------------------------------------------------------------------------------
	
	public static void ShowBanner()
	{
		// Instance stays null when another network is selected, so calls become no-ops.
		if(instance == null) return;

		if(instance.bannerAd == null)
		{
			instance.GetBannerAd();
		}

		instance.bannerAd.Show();
	}
	
	public static void HideBanner()
	{
		if(instance == null) return;

		if(instance.bannerAd == null) return;
		
		instance.bannerAd.Hide();
	}
	
	public static void ShowInsterstitial()
	{
		if(instance == null) return;

		if(instance.interstitialAd == null)
		{
			instance.GetInterstitialAd();
		}
		
		// Stopping the earlier wait means one request shows the ad, not two.
		if(instance.interstitialCoroutine != null)
		{
			instance.StopCoroutine(instance.interstitialCoroutine);
		}
		instance.interstitialCoroutine = instance.StartCoroutine(instance.InsterstitialCoroutine());
	}
	
	IEnumerator InsterstitialCoroutine(){
		// Checks once per frame. If the ad never loads, the coroutine waits until it is stopped or
		// its object is destroyed.
		while(!interstitialAd.IsLoaded())
		{
			yield return null;
		}
		interstitialAd.Show();	
	}
}
