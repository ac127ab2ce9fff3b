/*
 * A trigger zone that may show an interstitial on entry, keeping PlayerPrefs counters across runs
 * so that ads appear only on some entries.
 */
using UnityEngine;
using StartApp;

public class Adzone : MonoBehaviour
{

    public Adzone()
    {
    }

    void Start()
    {
		if(AdNetworkControl.DefaultAdNetwork== AdNetworkControl.AdNetwork.Startapp ){
			StartAppWrapper.loadAd ();
		}else if(AdNetworkControl.DefaultAdNetwork== AdNetworkControl.AdNetwork.Admob ){
			
		}
    }
	/// <summary>
	/// For StartApp the next ad is loaded right after showing, so one is ready for the following
	/// entry.
	/// </summary>
	private void ReklamiGoster(){
		if(AdNetworkControl.DefaultAdNetwork== AdNetworkControl.AdNetwork.Startapp ){
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
		}else if(AdNetworkControl.DefaultAdNetwork== AdNetworkControl.AdNetwork.Admob ){
			AdmobControl.ShowInsterstitial();
		}
	}
	private bool countStartEntry = true;
	private bool countOtherEntry=true;
	public bool StartPoint;

	/// <summary>
	/// Only the first entry counts, since both flags drop on it whatever StartPoint is. A start
	/// zone shows an ad when its count mod 3 is 1 (counts 0 to 4 give no, ad, no, no, ad); other
	/// zones show one on even counts, the very first included.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (countStartEntry == true) {
			if(StartPoint==true){
				if (!PlayerPrefs.HasKey ("StartAdCount")) {
					PlayerPrefs.SetInt ("StartAdCount", 0);
				}

				if (PlayerPrefs.GetInt ("StartAdCount") % 3 == 1) {
					ReklamiGoster ();
				}
				PlayerPrefs.SetInt ("StartAdCount",PlayerPrefs.GetInt ("StartAdCount") +1);
			}

			countStartEntry = false;
		}
		if (countOtherEntry == true) {
			if(StartPoint==false){
				if (!PlayerPrefs.HasKey ("StartAdCount_2")) {
					PlayerPrefs.SetInt ("StartAdCount_2", 0);
				}

				if (PlayerPrefs.GetInt ("StartAdCount_2") % 2 == 0) {
					ReklamiGoster ();
				}
				PlayerPrefs.SetInt ("StartAdCount_2",PlayerPrefs.GetInt ("StartAdCount_2") +1);
			}

			countOtherEntry = false;
		}
	}
}
