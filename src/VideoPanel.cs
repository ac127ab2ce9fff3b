/*
 * Offers a rewarded video on a tip panel. Start enables WatchButton when a video is available for
 * PAGE_MAIN and disables it otherwise. The handlers then replace TipVideoPanel with panelSucess,
 * either straight away on close or after the video finishes, when IsHaveWatch is also stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoPanel : MonoBehaviour
{
    public GameObject TipVideoPanel;
    public GameObject panelSucess;
    public Button WatchButton;

    // Use this for initialization
    void Start()
    {
        if (LorroFenAdManager.Instance.HaveVideo(LorroFenSdk.PAGE_MAIN))
        {
            WatchButton.interactable = true;
            // Child 0 is the look for a ready video and child 1 the look for an unavailable one.
            // Exactly one of them is shown.
            WatchButton.transform.GetChild(0).gameObject.SetActive(true);
            WatchButton.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            WatchButton.interactable = false;
            WatchButton.transform.GetChild(0).gameObject.SetActive(false);
            WatchButton.transform.GetChild(1).gameObject.SetActive(true);

        }
    }

    public void CloseTipVideoPanel()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("x6a8gl");
        TipVideoPanel.SetActive(false);
        panelSucess.SetActive(true);
    }

    public void WatchVideoBtn()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("178i4h");
        // The int passed to the callback is ignored. Any invocation counts as a finished video.
        LorroFenAdManager.Instance.PlayLorroFenVideo(1, LorroFenSdk.PAGE_MAIN, delegate (int onFinish){
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("4vbr5t");
            PlayerPrefs.SetInt("IsHaveWatch", 1);
            // Writes the flag to disk at once instead of waiting for the application to quit.
            PlayerPrefs.Save();
            panelSucess.SetActive(true);
            TipVideoPanel.SetActive(false);
        }, null);
    }
}
