/*
 * Drives the level-select menu: a first-run guide, analytics events sent through
 * LorroFenSdkManager, a rating button and popup, and exit on Escape. GoToLevel reads the level
 * from the clicked button's text and sends a one-time event for that level. It then either opens
 * the video panel or loads scene 2 at once, with the level saved as ToLevel. CloseVideoPanel and
 * WatchVideoBtnForLevel each finish the video path the same way, so GoToLevel must set buttonLevel
 * before either runs. Update needs two Escape presses within five seconds to exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMenuSystem : MonoBehaviour
{
    // Extend the Menu;
    // Construct UI;
    public AudioClip audioClip;
    public int TotalLevelCount = 20;

    // Panel 按键数目
    private int PanelLevelButtonCount = 0;

    // Level Panel
    public GameObject LevelPanel;
    public Sprite LvlPanelBg;
    public Sprite LvlBtnActiveBg;
    public Sprite LvlBtnPlayedBg;
    public Sprite LvlBtnDisableBg;
    public Button[] LevelButtons;

    // Panel的页数
    private int PanelPageCount = 0;
    // 最后一页的按钮数
    private int LastButtonCount = 0;
    // 当前的Panel页数
    private int CurrentPanelPage = 0;

    // left button and right button;
    public Sprite btnLeft;
    public Button LeftButton;
    public Sprite btnRight;
    public Button RightButton;

    public Button _btnPraise;
    public GameObject _fiveStarWind;//好评弹窗
    /// <summary>
    /// PlayerPrefs key read by HavedGetEvaluateAward; it counts as claimed only when the stored
    /// value is 1.
    /// </summary>
    private const string IsGetEvaluateAward = "IsGetEvaluateAward";

    /// <summary>
    /// _intervalTime counts seconds since the first Escape press while _canCount is true;
    /// IntervalTime is the window for the second press.
    /// </summary>
    float _intervalTime = 0;
    bool _canCount = false;
    private const float IntervalTime = 5f;
    
    void Awake()
    {
        // GetInt gives 0 for a missing key, so the guide appears on a first run; GoToLevel hides
        // it again.
        if (PlayerPrefs.GetInt("Guide") == 0)
        {
            Guide.gameObject.SetActive(true);
        }

        // Sent on every load of this menu, not only the first.
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.LEVELMENU_DISPLAY);
        // The rating button is always shown on load; the popup follows its switch.
        _btnPraise.gameObject.SetActive(true);
        // The popup's visibility is decided once here from the SDK switch; the button was just
        // shown regardless.
        CheckToShowFiveStarWind();
    }

    public void CloseVideoPanel()
    {
        // Declining the video still loads the level: the panel closes, and buttonLevel from the
        // last GoToLevel is saved as ToLevel for scene 2.
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.MODULE_CLOSE_VIDEO_LEVELUNLOCK);
        VideoPanel.SetActive(false);
        PlayerPrefs.SetInt("ToLevel", buttonLevel);
        Application.LoadLevel(2);
    }

    public void WatchVideoBtnForLevel()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.BTN_CLICK_VIDEO_LEVELUNLOCK);

        // The lambda runs when the video finishes, so IsHaveWatch, ToLevel and the scene load all
        // wait for that point; if it never fires, the panel stays open.
        LorroFenAdManager.Instance.PlayLorroFenVideo(1, LorroFenSdk.PAGE_MAIN, (onFinish) => {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.FINISH_VIDEO_LEVELUNLOCK);

            PlayerPrefs.SetInt("IsHaveWatch", 1);
            PlayerPrefs.Save();
            VideoPanel.SetActive(false);
            PlayerPrefs.SetInt("ToLevel", buttonLevel);
            Application.LoadLevel(2);
        
        }, null);
    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // First press: _intervalTime is still 0, so counting starts. Example: presses at 0 s
            // and 2 s leave _intervalTime at about 2, under 5, so the second press takes the exit
            // branch.
            if (_intervalTime == 0)
            {
                _canCount = true;
            }
            else if (_intervalTime < IntervalTime)
            {
                // NoAds at 0, which includes an unset key, routes exit through the SDK's exit
                // dialog; any other value quits immediately.
                if (PlayerPrefs.GetInt("NoAds") == 0)
                {
                    LorroFenSdkManager.Instance.CurLorroFenSdk.ShowExit();
                }
                else
                {
                    Application.Quit();
                }

                // Resetting here means a cancelled exit dialog needs a fresh pair of presses.
                _canCount = false;
                _intervalTime = 0;
            }
        }

        if (_canCount == true)
        {
            _intervalTime += Time.deltaTime;
        }

        // Past 5 seconds the window lapses, so the next Escape counts as a first press again.
        if (_intervalTime > IntervalTime)
        {
            _canCount = false;
            _intervalTime = 0;
        }

    }

    /// <summary>
    /// Kept as a field because CloseVideoPanel and the video callback read it after GoToLevel
    /// returns.
    /// </summary>
    public int buttonLevel;
    public GameObject Guide;
    public GameObject VideoPanel;
    public Text WatchVideoRewardMoneyCount;
    public void GoToLevel(Button b)
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.LEVELMENU_CLICKED);
        // The level is parsed from the button label, so each level button's child Text must hold
        // only an integer; int.Parse throws otherwise, and nothing after it runs.
        buttonLevel = int.Parse(b.GetComponentInChildren<Text>().text);
        // For levels 1 to 20, the level's event is sent the first time it is chosen and a 1 is
        // stored under the same key, so repeat clicks send nothing; other numbers skip this and
        // continue.
        switch (buttonLevel)
        {
            case 1:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_1, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_1);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_1, 1);
                    }
                    break;
                }
            case 2:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_2, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_2);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_2, 1);
                    }
                    break;
                }
            case 3:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_3, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_3);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_3, 1);
                    }

                    break;
                }
            case 4:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_4, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_4);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_4, 1);
                    }
                    break;
                }
            case 5:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_5, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_5);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_5, 1);
                    }
                    break;
                }
            case 6:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_6, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_6);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_6, 1);
                    }
                    break;
                }
            case 7:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_7, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_7);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_7, 1);
                    }
                    break;
                }
            case 8:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_8, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_8);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_8, 1);
                    }
                    break;
                }
            case 9:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_9, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_9);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_9, 1);
                    }
                    break;
                }
            case 10:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_10, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_10);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_10, 1);
                    }
                    break;
                }
            case 11:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_11, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_11);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_11, 1);
                    }
                    break;
                }
            case 12:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_12, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_12);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_12, 1);
                    }
                    break;
                }
            case 13:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_13, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_13);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_13, 1);
                    }
                    break;
                }
            case 14:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_14, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_14);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_14, 1);
                    }
                    break;
                }
            case 15:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_15, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_15);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_15, 1);
                    }
                    break;
                }
            case 16:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_16, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_16);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_16, 1);
                    }
                    break;
                }
            case 17:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_17, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_17);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_17, 1);
                    }
                    break;
                }

            case 18:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_18, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_18);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_18, 1);
                    }
                    break;
                }
            case 19:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_19, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_19);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_19, 1);
                    }
                    break;
                }
            case 20:
                {
                    if (PlayerPrefs.GetInt(AlneNorAnalysisManager.UI.l_20, 0) == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.UI.l_20);
                        PlayerPrefs.SetInt(AlneNorAnalysisManager.UI.l_20, 1);
                    }
                    break;
                }
        }

        // With a video available, the panel opens and loading waits for CloseVideoPanel or
        // WatchVideoBtnForLevel; without one, ToLevel is saved and scene 2 loads here.
        if (LorroFenAdManager.Instance.HaveVideo(LorroFenSdk.PAGE_MAIN))
        {
            VideoPanel.SetActive(true);
        }
        else
        {
            VideoPanel.SetActive(false);
            PlayerPrefs.SetInt("ToLevel", buttonLevel);
            Application.LoadLevel(2);
        }

        // Hiding the guide and playing the click sound come after either branch, including after
        // the load request.
        Guide.gameObject.SetActive(false);
        AudioSource.PlayClipAtPoint(audioClip, Camera.main.transform.position);
    }

    public void OnClickBack()
    {
        // Goes back to build index 4 without saving any level state.
        Application.LoadLevel(4);
    }

	/// <summary>
	/// 点击好评按钮，做操作
	/// </summary>
    public void OnClick_btnPraise()
    {
        // The rating event is tracked and saved only on the first click; the rating page opens and
        // the button hides on every click.
        if (PlayerPrefs.GetInt(AlneNorAnalysisManager.Source.MARKET_EVALUATE, 0) == 0)
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent(AlneNorAnalysisManager.Source.MARKET_EVALUATE);
            PlayerPrefs.SetInt(AlneNorAnalysisManager.Source.MARKET_EVALUATE, 1);
            PlayerPrefs.Save();
        }

        LorroFenSdkManager.Instance.CurLorroFenSdk.ShowGoogleEvaluatePage();
        _btnPraise.gameObject.SetActive(false);
    }

	/// <summary>
	/// 关闭好评按钮swich有关
	/// </summary>
    public void Close_Praise()
    {
		// Hides only the button; the five-star popup keeps the state set in Awake.
		_btnPraise.gameObject.SetActive (false);
    }

	/// <summary>
	/// 是否已经领取过好评奖励
	/// </summary>
	/// <value><c>true</c> if the have geted evaluate award; otherwise, <c>false</c>.</value>
    public bool HavedGetEvaluateAward
    {
        // A missing key reads as 0, so this is false until a 1 is stored.
        get
        {
            if (PlayerPrefs.GetInt(IsGetEvaluateAward, 0) == 1) { return true; }
            else { return false; }
        }
    }

    private void CheckToShowFiveStarWind()
    {
		// The switch name is passed to the SDK as is, and the popup is shown only when the SDK
		// allows it.
		if (LorroFenAdManager.Instance.CanShowSwich ("showMarket")) {
			_fiveStarWind.SetActive (true);
		} else {
			_fiveStarWind.SetActive (false);
		}
    }
}
