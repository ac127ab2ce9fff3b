/*
 * Drives a tip panel's buttons. Each button sends a tracking event, then opens the draw panel,
 * opens the store panel, loads scene index 1, or hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipPanel : MonoBehaviour
{
    public Button DrawBtn;
    public GameObject DrawPanel;
    public GameObject StorePanel;


    // Use this for initialization
    void Start()
    {
        // A missing key reads as 0, so the draw button stays visible until IsHaveDraw is saved as
        // 1.
        if (PlayerPrefs.GetInt("IsHaveDraw", 0)==1)
        {
            DrawBtn.gameObject.SetActive(false);
        }
        else
        {
            DrawBtn.gameObject.SetActive(true);
        }

    }

    public void NowDraw()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("sqr2eo");
        DrawPanel.SetActive(true);
    }
    public void StartBtn()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("cnjv8a");
        // LoadLevel takes a build index, so this loads the second scene in the build list.
        Application.LoadLevel(1);
    }
    public void CloseTip()
    {
        gameObject.SetActive(false);
    }

    public void StoreBtn()
    {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("tiljcv");
        StorePanel.SetActive(true);
    }

}
