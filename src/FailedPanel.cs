/*
 * Turns the watch button on only when the ad manager reports a video ready for the main page, and
 * swaps which of the button's first three children are visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class FailedPanel : MonoBehaviour {
    public Button WatchButton;
    // Use this for initialization
	void Start () {
        // Children 0 and 1 show when a video is ready; child 2 shows only when none is.
        if (LorroFenAdManager.Instance.HaveVideo(LorroFenSdk.PAGE_MAIN)) {
            WatchButton.interactable = true;
            WatchButton.transform.GetChild(0).gameObject.SetActive(true);
            WatchButton.transform.GetChild(1).gameObject.SetActive(true);
            WatchButton.transform.GetChild(2).gameObject.SetActive(false);
        } else {
            WatchButton.interactable = false;
            WatchButton.transform.GetChild(0).gameObject.SetActive(false);
            WatchButton.transform.GetChild(1).gameObject.SetActive(false);
            WatchButton.transform.GetChild(2).gameObject.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
