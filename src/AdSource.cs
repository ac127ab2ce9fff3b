/*
 * Adds one banner at start, through StartAppWrapper at the bottom or through AdmobControl, chosen
 * by AdNetworkControl.DefaultAdNetwork; any other network shows nothing.
 */
using UnityEngine;
using StartApp;

public class AdSource : MonoBehaviour
{

    public AdSource()
    {
    }

    void Start()
    {
		if(AdNetworkControl.DefaultAdNetwork== AdNetworkControl.AdNetwork.Startapp ){
			StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.BOTTOM);
		}else if(AdNetworkControl.DefaultAdNetwork== AdNetworkControl.AdNetwork.Admob ){
			AdmobControl.ShowBanner();
		}
    }

}
