/*
 * Adds one top banner from the default ad network when the scene starts: an automatic StartApp
 * banner or the AdmobControl banner. Any other network gets none.
 */
using UnityEngine;

public class banner : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
        {
            StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP);
        }
        else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
        {
            AdmobControl.ShowBanner();
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
