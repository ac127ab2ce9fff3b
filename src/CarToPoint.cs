/*
 * Runs one level of the driving game. Awake reads the target level from PlayerPrefs, places the
 * selected car at that level's start point and the finish cube at its finish point, and points the
 * controls and cameras at the car. Update adds up run time and turns the "tempCrash" counter into
 * the life slider, calling GameOver when it reaches TempCrash. GameWin and GameOver each end the
 * run once, guarded by two flags, slow time nearly to a stop and show result or video panels. The
 * button handlers then reload or switch scenes, and several of them first re-pick the car or play
 * ads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarToPoint : MonoBehaviour
{
    /// <summary>
    /// Indexed by CarMananger.Instance.index. Each car needs child 0 and child 1, which Awake hands
    /// to the follow cameras, and a Rigidbody that Resurrction resets.
    /// </summary>
    public GameObject[] Car;
    /// <summary>
    /// The finish trigger; Awake moves it onto the level's FinishPoint.
    /// </summary>
    public GameObject Cube;
    /// <summary>
    /// Read by FinishPoint to decide whether the reached level is within range.
    /// </summary>
    public int TotalLevelCount;
    /// <summary>
    /// Loaded from the "ToLevel" preference in Awake and used to find
    /// "LevelPoints/Level_&lt;ToLevel&gt;/StartPoint" and "FinishPoint" in the scene.
    /// </summary>
    public int ToLevel;
    private GameObject LevelStartPoint;
    private GameObject LevelFinishPoint;

    /// <summary>
    /// Crash limit. Update shows TempCrash minus the stored "tempCrash" count on carLife, so a
    /// limit of 20 with 5 crashes reads 15. GameOver is called when the count equals this value.
    /// </summary>
    public int TempCrash = 20;
    public GameObject panelFailed, panelSucess;
    public Button resurgeneButton;
    public Slider carLife;

    [Header("Level Finish Panels")]
    public GameObject PanelBack;
    /// <summary>
    /// Shown by GameWin in place of the success panel while "IsHaveWatch" is not 1.
    /// </summary>
    public GameObject VieoPanel;
    public Text TipWatchVideoCount;
    public Button WatchBtn;

    // 判断是否只能失败或者成功一次
    private bool flagGameWin = true;
    /// <summary>
    /// GameOver clears flagGameOver and Resurrction sets it again, so a revived run can fail once
    /// more. Only Run clears flagGameWin.
    /// </summary>
    private bool flagGameOver = true;

    public GameObject VideoPanelForCar;

    void Awake()
    {
        panelSucess.SetActive(false);
        panelFailed.SetActive(false);
        // Time.timeScale keeps its value across scene loads, and the end-of-run methods leave it
        // near zero, so it is reset here before the level starts.
        Time.timeScale = 1;
        ShowResurgeneButton();

        // On the very first run this only stores 1 under "ToLevel", and the car and cube placement
        // below is skipped for this load.
        if (!PlayerPrefs.HasKey("ToLevel"))
        {
            PlayerPrefs.SetInt("ToLevel", 1);
        }
        else
        {
            ToLevel = PlayerPrefs.GetInt("ToLevel");
            if (!PlayerPrefs.HasKey("PlayedLevel"))
            {
                Debug.Log("Yeni Oluşturuldu");
                // "PlayedLevel" is a comma-separated list with a trailing comma, for example
                // "1,3,".
                PlayerPrefs.SetString("PlayedLevel", ToLevel.ToString() + ",");
            }
            else
            {
                // A leading comma is added so every entry is enclosed in commas. With "1,13," and
                // ToLevel 3, the search for ",3," in ",1,13," fails and 3 is appended, whereas a
                // bare "3" would match inside 13.
                if (("," + PlayerPrefs.GetString("PlayedLevel")).IndexOf("," + ToLevel + ",") < 0)
                {
                    Debug.Log("Ustune eklendi: " + PlayerPrefs.GetString("PlayedLevel"));
                    string _oldLevels = PlayerPrefs.GetString("PlayedLevel");
                    PlayerPrefs.SetString("PlayedLevel", _oldLevels + ToLevel.ToString() + ",");
                }
            }

            LevelStartPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/StartPoint");
            Car[CarMananger.Instance.index].gameObject.SetActive(true);
            // Both pedal controls and all three follow cameras must target the same car. The
            // cameras take child 0 or child 1 of its transform.
            GameObject.Find("ControlUI/Control_Gas").GetComponent<StopCheck>().target = Car[CarMananger.Instance.index].transform;
            GameObject.Find("ControlUI/Control_Brake").GetComponent<StopCheck>().target = Car[CarMananger.Instance.index].transform;
            Camera.main.GetComponent<CamSmoothFollow>().target = Car[CarMananger.Instance.index].transform.GetChild(0).transform;
            Camera.main.GetComponent<CamSmoothFollow_2>().target = Car[CarMananger.Instance.index].transform.GetChild(1).transform;
            Camera.main.GetComponent<CamSmoothFollow_3>().target = Car[CarMananger.Instance.index].transform.GetChild(0).transform;

            Car[CarMananger.Instance.index].transform.position = LevelStartPoint.transform.position;
            Car[CarMananger.Instance.index].transform.rotation = LevelStartPoint.transform.rotation;
            // The start pose is also the first revive point that Resurrction uses.
            ResurgenceDate.Instance.ResurrectionPosition = LevelStartPoint.transform.position;
            ResurgenceDate.Instance.ResurrectionRotation = LevelStartPoint.transform.rotation;
            GameManager.instance.runTime = 0;
            LevelFinishPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/FinishPoint");
            Cube.transform.position = LevelFinishPoint.transform.position;
            Cube.transform.rotation = LevelFinishPoint.transform.rotation;
        }
    }

    void Start()
    {

    }

    void Update()
    {
        // runTime adds scaled time only while neither end flag is cleared, so it stops at the
        // moment of winning or failing.
        if (flagGameWin && flagGameOver)
        {
            GameManager.instance.runTime += Time.deltaTime;
        }

        // Escape toggles the pause panel, but only during a live run.
        if (Input.GetKeyUp(KeyCode.Escape) && flagGameWin && flagGameOver)
        {
            if (!PanelBack.activeSelf)
                Pause();
            else
                Continue();
        }

        carLife.value = TempCrash - PlayerPrefs.GetInt("tempCrash");
        // The flagGameWin check stops a crash count reached after finishing from also failing the
        // level. Repeated calls on later frames are absorbed by GameOver's own flag.
        if (PlayerPrefs.GetInt("tempCrash") == TempCrash && flagGameWin)
        {
            GameOver();
        }
    }

    /// <summary>
    /// Time is slowed to 0.01 rather than stopped. Continue restores it to 1.
    /// </summary>
    public void Pause()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.ShowBanner(LorroFenSdk.TOP, LorroFenSdk.PAGE_PAUSE);
        PanelBack.SetActive(true);
        Time.timeScale = 0.01f;
    }

    public void GameWin()
    {
        // Run clears flagGameWin at the end of this method, so a second trigger entry returns here
        // without counting another success.
        if (!flagGameWin)
        {
            return;
        }



        PlayerData.Instace.AddSuccessCount();
        Time.timeScale = 0.001f;

        // "Car3" is set back to 0 when it holds 3. GameOver does the same.
        if (PlayerPrefs.GetInt("Car" + 3, 0) == 3)
        {
            PlayerPrefs.SetInt("Car" + 3, 0);
            PlayerPrefs.Save();
        }

        // LevelCount is raised to the current level when that is higher. FinishPoint has already
        // written it just before calling here.
        int i = GameManager.instance.curLevel;
        int record = GameManager.instance.GetLevelRecord(i);
        int curLevelCount = PlayerPrefs.HasKey("LevelCount") ? PlayerPrefs.GetInt("LevelCount") : 1;
        if (i > curLevelCount)
        {
            PlayerPrefs.SetInt("LevelCount", i);
        }

        // A stored record of 0 means there is no record yet. Times are cut to whole seconds: a
        // 42.7 s run against a record of 50 stores 42 and sets "IsNewRecord".
        if (record == 0 || GameManager.instance.runTime < record)
        {
            PlayerPrefs.SetInt("LevelRecord" + i, (int)GameManager.instance.runTime);
            PlayerPrefs.SetInt("IsNewRecord", 1);
        }

        PlayerData.Instace.RefreshFailedCount();
        // "IsHaveWatch" is set by NowRetry and WatchVieoForNext and cleared by Retry. When it is
        // set, the success panel appears at once and the finish cube's collider becomes solid;
        // otherwise the video panel is shown.
        if (PlayerPrefs.GetInt("IsHaveWatch", 0) == 1)
        {
            GameObject.Find("Cube").GetComponent<BoxCollider>().isTrigger = false;
            panelSucess.SetActive(true);
            VieoPanel.SetActive(false);
        }
        else
        {
            VieoPanel.SetActive(true);
        }

        Run();
    }

    /// <summary>
    /// Marks the win as handled and sends one tracking event for levels 1 to 3. Other levels send
    /// none.
    /// </summary>
    public void Run()
    {
        flagGameWin = false;


        if (ToLevel == 1)
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("4wyqpp");

        }
        else if (ToLevel == 2)
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("5gm9rc");

        }
        else if (ToLevel == 3)
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("1xwv5y");

        }
    }

    /// <summary>
    /// Runs once, and again only after Resurrction re-arms flagGameOver.
    /// </summary>
    public void GameOver()
    {
        if (!flagGameOver)
        {
            return;
        }

        if (PlayerPrefs.GetInt("Car" + 3, 0) == 3)
        {
            PlayerPrefs.SetInt("Car" + 3, 0);
            PlayerPrefs.Save();
        }

        // The scene keeps moving at 0.05 speed while the failed panel is up. Resurrction or a
        // scene load restores 1.
        Time.timeScale = 0.05f;
        PlayerData.Instace.AddFaildCount();
        PlayerData.Instace.AddFailCount();

        panelFailed.SetActive(true);
        // The car video panel opens over the failed panel when "FailCount", read after the two
        // PlayerData calls above, is even and "IsHaveCount" is 0.
        if (PlayerPrefs.GetInt("FailCount", 0) % 2 == 0 && PlayerPrefs.GetInt("IsHaveCount", 0) == 0)
        {
            this.VideoPanelForCar.SetActive(true);
        }
        else
        {
            panelFailed.SetActive(true);
        }

        flagGameOver = false;

        if (ToLevel == 1)
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("yanbvd");
        }
        else if (ToLevel == 2)
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("ubahjs");
        }
        else if (ToLevel == 3)
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("inmu6i");
        }
    }

    public void Next()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("78e49v");
        // The same car re-pick appears in Retry, NowRetry and WatchVieoForNext. When the index is
        // 3 or "Caruse<index>" is 1, it moves to the car whose "Car<n>" is 3. Later checks win:
        // with Car0 and Car2 both at 3 it ends at 2, and with none at 3 it stays as it is.
        if (CarMananger.Instance.index == 3 || PlayerPrefs.GetInt("Caruse" + CarMananger.Instance.index, 0) == 1)
        {
            if (PlayerPrefs.GetInt("Car0", 0) == 3)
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

        // The interstitial plays when either counter is exactly 2. Any counter at 2 or more is
        // then reset to 0, so it must climb back to 2 before the next ad.
        if (PlayerPrefs.GetInt("FailedCount", 0) == 2 || PlayerPrefs.GetInt("SuccessCount", 0) == 2)
        {
            LorroFenAdManager.Instance.ShowInterstitial(LorroFenSdk.PAGE_PAUSE);
        }

        if (PlayerPrefs.GetInt("FailedCount", 0) >= 2)
        {
            PlayerPrefs.SetInt("FailedCount", 0);
        }

        if (PlayerPrefs.GetInt("SuccessCount", 0) >= 2)
        {
            PlayerPrefs.SetInt("SuccessCount", 0);
        }

        PlayerPrefs.Save();

        GameObject.Find("Cube").GetComponent<FinishPoint>().enabled = true;

        // Normal time is restored before loading, because timeScale survives the scene change.
        Time.timeScale = 1;

        // The next level is curLevel + 1. Past 20 nothing is stored or loaded.
        int i = GameManager.instance.curLevel + 1;


        if (i <= 20)
        {
            PlayerPrefs.SetInt("ToLevel", i);
            Application.LoadLevel(3);
        }
    }


    /// <summary>
    /// Clears "IsHaveWatch" so the next win shows the video panel again, then reloads the current
    /// scene.
    /// </summary>
    public void Retry()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("4igabq");
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("rw37v6");

        if (CarMananger.Instance.index == 3 || PlayerPrefs.GetInt("Caruse" + CarMananger.Instance.index, 0) == 1)
        {
            if (PlayerPrefs.GetInt("Car0", 0) == 3)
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

        if (PlayerPrefs.GetInt("IsHaveWatch", 0) == 1)
        {
            PlayerPrefs.SetInt("IsHaveWatch", 0);
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.GetInt("FailedCount", 0) == 2 || PlayerPrefs.GetInt("SuccessCount", 0) == 2)
        {
            LorroFenAdManager.Instance.ShowInterstitial(LorroFenSdk.PAGE_PAUSE);
        }

        if (PlayerPrefs.GetInt("FailedCount", 0) >= 2)
        {
            PlayerPrefs.SetInt("FailedCount", 0);
        }

        if (PlayerPrefs.GetInt("SuccessCount", 0) >= 2)
        {
            PlayerPrefs.SetInt("SuccessCount", 0);
        }

        PlayerPrefs.Save();

        GameObject.Find("Cube").GetComponent<BoxCollider>().isTrigger = true;

        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Replays the level only from the reward video's completion callback; no failure callback is
    /// passed. Unlike Retry, it sets "IsHaveWatch" to 1, so the next win skips the video panel.
    /// </summary>
    public void NowRetry()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("k4nqc4");
        LorroFenAdManager.Instance.PlayLorroFenVideo(1, LorroFenSdk.PAGE_MAIN, (onFinish) =>
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("n3db8m");
            if (CarMananger.Instance.index == 3 || PlayerPrefs.GetInt("Caruse" + CarMananger.Instance.index, 0) == 1)
            {
                if (PlayerPrefs.GetInt("Car0", 0) == 3)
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

            GameObject.Find("Cube").GetComponent<BoxCollider>().isTrigger = true;

            Application.LoadLevel(Application.loadedLevel);
            PlayerPrefs.SetInt("IsHaveWatch", 1);
            PlayerPrefs.Save();
            Time.timeScale = 1;
        }, null);
    }

    /// <summary>
    /// Advances like Next, but only after the video completes, and it also sets "IsHaveWatch" to 1.
    /// It skips Next's interstitial and counter resets.
    /// </summary>
    public void WatchVieoForNext()
    {

        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("rv0in5");
        LorroFenAdManager.Instance.PlayLorroFenVideo(1, LorroFenSdk.PAGE_MAIN, (onFinish) =>
        {

            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("z9b95g");
            if (CarMananger.Instance.index == 3 || PlayerPrefs.GetInt("Caruse" + CarMananger.Instance.index, 0) == 1)
            {
                if (PlayerPrefs.GetInt("Car0", 0) == 3)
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

            GameObject.Find("Cube").GetComponent<FinishPoint>().enabled = true;
            Time.timeScale = 1;
            int i = GameManager.instance.curLevel + 1;
            if (i <= 20)
            {
                PlayerPrefs.SetInt("ToLevel", i);
                Application.LoadLevel(3);
            }
            PlayerPrefs.SetInt("IsHaveWatch", 1);
            PlayerPrefs.Save();
        }, null);
    }



    /// <summary>
    /// Shows an interstitial, then returns to build index 1 with time restored.
    /// </summary>
    public void ExitToStart()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("1ih6n9");
        LorroFenAdManager.Instance.ShowInterstitial(LorroFenSdk.PAGE_PAUSE);
        Time.timeScale = 1;

        Application.LoadLevel(1);
    }

    /// <summary>
    /// Same scene change as ExitToStart, but without the ad or the tracking event.
    /// </summary>
    public void Yes()
    {
        Time.timeScale = 1;
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Counterpart of Pause; Escape in Update also calls it.
    /// </summary>
    public void Continue()
    {
        Time.timeScale = 1;
        PanelBack.SetActive(false);
    }

    /// <summary>
    /// With a "gift" video ready, the player is revived when the video succeeds, and the empty
    /// failure handler leaves the failed panel up. With none ready, an interstitial's reward
    /// callback revives instead. Neither path runs when CanResurgence is false.
    /// </summary>
    public void ResurrctionCar()
    {
        if (LorroFenAdManager.Instance.HaveVideo("gift") && PlayerData.Instace.CanResurgence)
        {
            LorroFenAdManager.Instance.PlayLorroFenVideo(1, "gift", (succ) =>
            {
                Resurrction();

            }, (fail) =>
            {
            });
        }
        if (!LorroFenAdManager.Instance.HaveVideo("gift") && PlayerData.Instace.CanResurgence)
        {
            LorroFenAdManager.Instance.ShowInterstitial("gift", true, (succ) =>
            {
                // 播放插屏，按奖励进入回调
                Resurrction();
            });
        }



    }

    /// <summary>
    /// Resets the crash counter and re-arms flagGameOver so Update can fail the run again. The car
    /// is hidden, moved to the stored revive pose with both velocities zeroed, and shown again 0.1
    /// s later.
    /// </summary>
    void Resurrction()
    {
        Time.timeScale = 1;
        panelFailed.SetActive(false);

        PlayerPrefs.SetInt("tempCrash", 0);
        PlayerPrefs.Save();
        flagGameOver = true;
        Car[CarMananger.Instance.index].SetActive(false);
        Car[CarMananger.Instance.index].transform.position = ResurgenceDate.Instance.ResurrectionPosition;
        Car[CarMananger.Instance.index].transform.rotation = ResurgenceDate.Instance.ResurrectionRotation;

        Rigidbody _carRigidbody = Car[CarMananger.Instance.index].GetComponent<Rigidbody>();
        _carRigidbody.velocity = Vector3.zero;
        _carRigidbody.angularVelocity = Vector3.zero;
        // WaitForSeconds counts scaled time, which was set back to 1 above.
        StartCoroutine(WaitToActiveCar(0.1f));
        PlayerData.Instace.ResurgenceSuccess();
    }

    IEnumerator WaitToActiveCar(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Car[CarMananger.Instance.index].SetActive(true);
    }

    public void ShowResurgeneButton()
    {
        // Awake calls this once. The button is enabled only when the "incentive_ad" switch is on
        // and PlayerData allows a revive.
        if (LorroFenAdManager.Instance.CanShowSwich("incentive_ad") && PlayerData.Instace.CanResurgence)
        {
            resurgeneButton.interactable = true;
        }
        else
        {
            resurgeneButton.interactable = false;
        }
    }

}
