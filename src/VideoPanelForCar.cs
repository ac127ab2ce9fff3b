/*
 * Offers a rewarded video for a car after a failed attempt. The button setup works the same way as
 * in VideoPanel. Closing the panel shows panelFailed. Finishing the video stores IsHaveCount and
 * Car3 as 3, restores normal time, sets CarMananger.Instance.index to 3 and loads scene index 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoPanelForCar : MonoBehaviour
{
    public GameObject TipVideoPanel;
    public GameObject panelFailed;
    public Button WatchButton;

    // Use this for initialization
    void Start()
    {
        if (LorroFenAdManager.Instance.HaveVideo(LorroFenSdk.PAGE_MAIN))
        {
            WatchButton.interactable = true;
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
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("baohw8");
        TipVideoPanel.SetActive(false);
        panelFailed.SetActive(true);
    }
    public void WatchVideoBtn()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("k296yr");
        LorroFenAdManager.Instance.PlayLorroFenVideo(1, LorroFenSdk.PAGE_MAIN, delegate (int onFinish) {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("7dsp7j");
            // When index is 3, each of Car0 to Car2 whose value is 3 overwrites index in turn, so
            // the highest one wins. For example, Car0 and Car2 both at 3 give 2.
            if (CarMananger.Instance.index==3)
            {
                if (PlayerPrefs.GetInt("Car0",0)==3)
                {
                    CarMananger.Instance.index = 0;
                }
                if (PlayerPrefs.GetInt("Car1", 0) == 3)
                {
                    CarMananger.Instance.index = 1;
                }
                if (PlayerPrefs.GetInt("Car2", 0) == 3)
                {
                    CarMananger.Instance.index = 2;
                }
                Debug.Log(CarMananger.Instance.index);
            }
            PlayerPrefs.SetInt("IsHaveCount", 1);
            // The key built here is Car3.
            PlayerPrefs.SetInt("Car" + 3, 3);
            PlayerPrefs.Save();
            // timeScale carries across scene loads, so it is reset to 1 before the load to keep
            // the next scene from running paused or slowed.
            Time.timeScale = 1f;
                // Set after the checks above, so index is 3 when scene 3 loads.
                CarMananger.Instance.index = 3;
            Application.LoadLevel(3);
        }, null);
    }
}
