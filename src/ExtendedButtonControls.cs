/*
 * Shows or hides the more-games, vote and notification-count buttons according to two inspector
 * choices, timing everything with unscaled time so it keeps running while timeScale is lowered.
 * Awake preloads a StartApp ad when that is the default network and sets the starting visibility.
 * Update then either re-shows the buttons every 30 seconds with a sound and a fresh count (Show),
 * or alternates 65 seconds hidden with 15 seconds shown (PeriodicShow). Button visibility changes
 * go through SetButtons. The static ShowAd coroutine waits, then shows an interstitial on the
 * default network.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class ExtendedButtonControls : MonoBehaviour {

    public enum ExtendedButtonType {
        Show,
        PeriodicShow,
        DontShow
    }

    public enum ExtendedButtonsMode {
        OnlyMoreButton,
        OnlyVoteButton,
        AllButtons
    }


    /// <summary>
    /// Seconds of unscaled time: the refresh interval in Show, and the hidden gap and the visible
    /// span in PeriodicShow.
    /// </summary>
    public const float NcUpdateTime = 30f;
    public const float PeriodTime = 65f;
    public const float PeriodLifeTime = 15f;

    [Header("Extended Buttons Options")]
    public ExtendedButtonType ButtonsType;
	public ExtendedButtonsMode ButtonsMode;


    [Header("Extended Buttons Values")]
    public GameObject PnlLoading;
	public GameObject PnlSplash;
    public GameObject BtnMoreGames;
    public GameObject BtnVoteGame;
    public GameObject BtnNotificationCount;
	public AudioClip NotificationSound;

	/// <summary>
	/// True during PeriodicShow's visible span; Update uses it to pick which countdown to run.
	/// </summary>
	private bool periodStatus = false;
	private bool timeScaleFlag = false;

	// Try to use YOUR_COMPANY Apps ;)
    private string PublisherName="YOUR_COMPANY";
    private string BundleId = "com.yourcompany.hillclimbracing";

    /// <summary>
    /// Each countdown starts at its full constant and is reset to it when it drops below zero, so
    /// the first Show refresh comes about 30 s after start.
    /// </summary>
    private float updateNCTime = NcUpdateTime;
    private float periodTime = PeriodTime;
    private float periodLifeTime = PeriodLifeTime;

    public void Awake()
    {
        // Show and PeriodicShow both preload a StartApp ad, but only Show makes the buttons
        // visible at once; PeriodicShow waits out its first 65 s gap.
        switch (ButtonsType)
        {
            case ExtendedButtonType.Show:
                if(AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
                {
                    StartApp.StartAppWrapper.loadAd();
                }
                else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
                {
                }
                SetButtons(true);
                break;
            case ExtendedButtonType.PeriodicShow:
                if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
                {
                    StartApp.StartAppWrapper.loadAd();
                }
                else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
                {
                }
                SetButtons(false);
                break;
            case ExtendedButtonType.DontShow:
                SetButtons(false);
                break;
        }
    }

	void Update () {
	    switch (ButtonsType)
        {
            case ExtendedButtonType.Show:
                // Unscaled time keeps the refresh going while a panel holds timeScale at or near
                // zero.
                updateNCTime -= Time.unscaledDeltaTime;
                if (updateNCTime < 0f)
                {
					SetButtons (true);
					AudioSource.PlayClipAtPoint (NotificationSound, Camera.main.transform.position);
					// SetButtons has already written a count when it showed the badge; this
					// replaces it with another random value from 1 to 3, and is skipped when the
					// mode keeps the badge hidden.
					if (BtnNotificationCount.activeInHierarchy) {
						BtnNotificationCount.GetComponentInChildren<Text> ().text = UnityEngine.Random.Range (1, 4).ToString ();
					}
					updateNCTime = NcUpdateTime;
                }
                break;
            case ExtendedButtonType.PeriodicShow:

                // Example: starting hidden, periodTime runs from 65 to below 0 and the buttons
                // appear with a sound; periodLifeTime then runs from 15 and hides them, giving an
                // 80 s cycle.
                if (periodStatus)
                {
                    periodLifeTime -= Time.unscaledDeltaTime;
                    if (periodLifeTime < 0f)
                    {
                        SetButtons(false);
                        periodStatus = false;
                        periodLifeTime = PeriodLifeTime;
                    }
                }
                else
                {
                    periodTime -= Time.unscaledDeltaTime;
                    if (periodTime < 0f)
                    {
                        SetButtons(true);
						AudioSource.PlayClipAtPoint (NotificationSound, Camera.main.transform.position);
                        periodStatus = true;
                        periodTime = PeriodTime;
                    }
                }

                break;
            case ExtendedButtonType.DontShow:
                break;
        }
	
	}

    /// <summary>
    /// All three are hidden first so a button from another mode is never left on; val then applies
    /// only to this mode's buttons. Int Random.Range excludes its upper bound, so the badge reads
    /// 1, 2 or 3.
    /// </summary>
    private void SetButtons(bool val)
    {
        BtnMoreGames.SetActive(false);
        BtnVoteGame.SetActive(false);
        BtnNotificationCount.SetActive(false);
        switch (ButtonsMode)
        {
            case ExtendedButtonsMode.OnlyVoteButton:
                BtnVoteGame.SetActive(val);
                break;
            case ExtendedButtonsMode.OnlyMoreButton:
                BtnMoreGames.SetActive(val);
                BtnNotificationCount.SetActive(val);
				if (val) {
					BtnNotificationCount.GetComponentInChildren<Text> ().text = UnityEngine.Random.Range (1, 4).ToString ();
				}
                break;
            case ExtendedButtonsMode.AllButtons:
                BtnMoreGames.SetActive(val);
                BtnVoteGame.SetActive(val);
                BtnNotificationCount.SetActive(val);
				if (val) {
					BtnNotificationCount.GetComponentInChildren<Text> ().text = UnityEngine.Random.Range (1, 4).ToString ();
				}
                break;
        }
    }

    public void btnMoreGames()
    {
        // Opens the store's developer page built from PublisherName.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=" + PublisherName);
    }


    public void btnVoteGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + BundleId);
		// Hides the loading panel, if it is showing, after the game's store page is requested.
		if (PnlLoading.activeInHierarchy) {
			PnlLoading.SetActive (false);
		}
    }


	//GÖSTERİCEK REKLAMA BURADAN ULAŞABİLİRSİNİZ
	public static IEnumerator ShowAd(float s)
	{
		// Run through StartCoroutine; WaitForSeconds uses scaled time, so the delay stretches
		// while timeScale is lowered.
		yield return new WaitForSeconds (s);

		if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp) {
			StartApp.StartAppWrapper.showAd ();
			// Loads the next StartApp ad right after showing one, so a later call has one ready.
			StartApp.StartAppWrapper.loadAd ();
		} else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob) {
			AdmobControl.ShowInsterstitial ();
		}
	}

}
