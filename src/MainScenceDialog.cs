/*
 * Main menu controller. On wake it writes first-run save data, sends a one-time tracking event,
 * and shows the draw panel until IsHaveDraw is set. The other methods are button handlers that
 * open dialogs, change scenes or quit.
 */
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

public class MainScenceDialog : MonoBehaviour
{
    public GameObject DrawPanel, LangeuageDialog;
    public Button DrawBtn;
    private void Awake() {
        Judge();
        
        // The key also serves as a flag, so this event is tracked only on the first launch.
        if(PlayerPrefs.GetInt("lqo04k", 0) == 0) {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("lqo04k");
            PlayerPrefs.SetInt("lqo04k", 1);
            PlayerPrefs.Save();
        }
        

        if(PlayerPrefs.GetInt("IsHaveDraw", 0) == 0) {
            
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("72vgao");
            DrawPanel.SetActive(true);
            

        } else {
            DrawPanel.SetActive(false);
        }
    }

    void Judge()
    {
        // FirstRun set to 2 marks the defaults as written. Coins are seeded from
        // PlayerData.PlayerCoins, along with the three car values.
        if (PlayerPrefs.GetInt("FirstRun") != 2)
        {
            print("................................");
            PlayerPrefs.SetInt("FirstRun", 2);
            PlayerPrefs.SetInt("MyCoins", PlayerData.PlayerCoins);
            PlayerPrefs.SetInt("Car0", 3);
            PlayerPrefs.SetInt("Car1", 0);
            PlayerPrefs.SetInt("Car2", 0);

            PlayerPrefs.Save();
        }
    }

    public void SettingBtn()
    {
        LangeuageDialog.gameObject.SetActive(true);
    }

    public void Back()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("bgtihr");
        Application.LoadLevel(0);
	}

	public void ExitGame()
	{
		Application.Quit();
	}
	public void SetTrue(GameObject target)
	{
		target.SetActive(true);
	}

	public void SetFalse(GameObject target)
	{
		target.SetActive(false);
	}


    public void OpenDrawPanel()
    {
        DrawPanel.gameObject.SetActive(true);
        // When the panel is reopened, the draw button stays hidden once IsHaveDraw is 1.
        if(PlayerPrefs.GetInt("IsHaveDraw", 0) == 1) {
            DrawBtn.gameObject.SetActive(false);
        } else {
            DrawBtn.gameObject.SetActive(true);
        }
    }
}
