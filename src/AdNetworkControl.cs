/*
 * Holds a static ad-network choice, Admob by default, read by AdmobControl.
 */
using UnityEngine;

public class AdNetworkControl : MonoBehaviour {
	
	public enum AdNetwork{Admob, Startapp};
	public static AdNetwork DefaultAdNetwork = AdNetwork.Admob;
}
