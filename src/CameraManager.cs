/*
 * Cycles which of three follow-camera components on this GameObject is enabled, 1 to 2 to 3 and
 * back to 1, each time OnPressClick runs.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

	public CamSmoothFollow Camera_1;
	public CamSmoothFollow_2 Camera_2;
	public CamSmoothFollow_3 Camera_3;

	// Use this for initialization
	void Awake () {
		Camera_1 = gameObject.GetComponent<CamSmoothFollow>();
		Camera_2 = gameObject.GetComponent<CamSmoothFollow_2>();
		Camera_3 = gameObject.GetComponent<CamSmoothFollow_3>();
	}
	
	/// <summary>
	/// If none of the three is enabled, no branch matches and nothing changes.
	/// </summary>
	public void OnPressClick()
	{
		if(Camera_1.enabled){
			Camera_1.enabled=false;
			Camera_2.enabled=true;
			Camera_3.enabled=false;
		}else if(Camera_2.enabled){
			Camera_1.enabled=false;
			Camera_2.enabled=false;
			Camera_3.enabled=true;
		}else if(Camera_3.enabled){
			Camera_1.enabled=true;
			Camera_2.enabled=false;
			Camera_3.enabled=false;
		}
		
	}
}
