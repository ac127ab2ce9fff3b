/*
 * Runs the main menu. On load it sends one-time and per-visit tracking events, applies the stored
 * language choice, and shows the about-us button when the "kefu" switch allows. StartLevel opens
 * build index 4. Leaving through Escape or the exit button takes two presses within five seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
    const float IntervalTime = 5f;                          //间隔时间

    public Button _btnAboutUs;
    public Button _btnExit;
    public GameObject _aboutUsPanel;

    /// <summary>
    /// Seconds since the first exit press, counted while _canCount is true. 0 means no press is
    /// pending.
    /// </summary>
    private float _intervalTime = 0;
    private bool _canCount = false;

    void Awake()
    {
        // PlayerData's new-day reset clears cfie6n, so it runs before the event is sent.
        PlayerData.Instace.Build();
        if (PlayerPrefs.GetInt("cfie6n") == 0)
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("cfie6n");
            PlayerPrefs.SetInt("cfie6n", 1);
        }

        if (!PlayerPrefs.HasKey("Guide"))
        {
            PlayerPrefs.SetInt("Guide", 0);//0 english 1 chines  2indo
        }
        PlayerPrefs.Save();
    }

    void Start()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("hl39hq");
        if (PlayerPrefs.GetInt("Guide") == 0)//0 english 1 chines  2indo
        {
            I2.Loc.LocalizationManager.CurrentLanguage = " English";
        }
        LorroFenSdkManager.Instance.CurLorroFenSdk.Getmsg();
        CheckToShowAboutUs();
    }
    public void StartLevel()
    {
        
        // "q70de6" is tracked only on the first start, guarded by its own flag key.
        if (PlayerPrefs.GetInt("q70de6", 0) == 0)
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("q70de6");
            PlayerPrefs.SetInt("q70de6", 1);
            Debug.Log("开始游戏");
            PlayerPrefs.Save();
        }
     
        LorroFenAdManager.Instance.ShowInterstitial(LorroFenSdk.PAGE_PAUSE);
        Time.timeScale = 1;
        Application.LoadLevel(4);
        GameObject.Find("Camera").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Follows the same two-press rule as Escape in Update. The first call starts the timer; a
    /// second within 5 s shows the SDK exit dialog, or quits when "NoAds" is nonzero.
    /// </summary>
    public void ExitGame()
    {
        if (_intervalTime == 0)
        {
            _canCount = true;
        }
        else if (_intervalTime < IntervalTime)
        {
            if (PlayerPrefs.GetInt("NoAds") == 0)
            {

                LorroFenSdkManager.Instance.CurLorroFenSdk.ShowExit();

            }
            else
            {
                Application.Quit();
            }

            _canCount = false;
            _intervalTime = 0;
        }

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (_intervalTime == 0)
            {
                _canCount = true;
            }
            else if (_intervalTime < IntervalTime)
            {
                if (PlayerPrefs.GetInt("NoAds") == 0)
                {
                    LorroFenSdkManager.Instance.CurLorroFenSdk.ShowExit();
                }
                else
                {
                    Application.Quit();
                }

                _canCount = false;
                _intervalTime = 0;
            }
        }
        if (_canCount)
        {
            _intervalTime += Time.deltaTime;
        }
        // After 5 s without a second press the timer resets, so the next press counts as a first
        // press again.
        if (_intervalTime > IntervalTime)
        {
            _canCount = false;
            _intervalTime = 0;
        }
    }

    public void ExitGames()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.ShowExit();
        }
    }

    void CheckToShowAboutUs()
    {

        if (LorroFenAdManager.Instance.CanShowSwich("kefu"))
        {
            _btnAboutUs.gameObject.SetActive(true);
        }
        else
        {
            _btnAboutUs.gameObject.SetActive(false);
        }
    }

    public void OnClick_btnAboutUs()
    {
        _aboutUsPanel.SetActive(true);
    }

    public void WatchVideo()
    {
    }
}
