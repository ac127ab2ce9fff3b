/*
 * Waits two seconds, then loads build index 1, storing a "Guide" value of 0 on the way if none
 * exists.
 */
using UnityEngine;
using System.Collections;

public class FirstIn : MonoBehaviour {

	void Start(){
		StartCoroutine(WaitToLoadNextScene(2f));
		if (!PlayerPrefs.HasKey("Guide")) {
			PlayerPrefs.SetInt("Guide", 0);//0 english 1 chines  2indo
			PlayerPrefs.Save();
		}
	}
		
	IEnumerator WaitToLoadNextScene(float waitTime){
		yield return new WaitForSeconds (waitTime);
		Application.LoadLevel (1);
	}
}
