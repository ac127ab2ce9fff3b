/*
 * Drives one level-select button. On wake it locks or labels the button from the saved unlocked
 * level count, and marks levels listed as played. A click saves the chosen level to ToLevel, which
 * CarGoPosition reads. A coroutine then animates a loading bar before switching to scene 4.
 */
using ArabicSupport;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Text;
using GoogleMobileAds.Api;

public class LevelMenu : MonoBehaviour {

    public int CurrentLevelCount;
    public Sprite LockedLevelSprite, EnteredLevelSprite;

    public GameObject objLoadingPanel;

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape returns to scene index 1.
            Application.LoadLevel(1);
        }
    }

    //自定义 函数
    public static int IntParseFast(string value)
    {
        // Parses decimal digits by subtracting the code of '0' (48). For example, "12" gives 1,
        // then 10*1+2=12, and an empty string gives 0.
        int result = 0;
        for (int i = 0; i < value.Length; i++)
        {
            char letter = value[i];
            result = 10 * result + (letter - 48);
        }
        return result;
    }

    void Awake () {
        // Makes sure level 1 is always unlocked, so the check below always finds the key.
        if (!PlayerPrefs.HasKey("LevelCount") || PlayerPrefs.GetInt("LevelCount") == 0)
        {
            PlayerPrefs.SetInt("LevelCount", 1);
        }

        if (PlayerPrefs.HasKey("LevelCount"))
        {
            int levelCount = PlayerPrefs.GetInt("LevelCount");
            // For example, with LevelCount 3 the button for level 5 shows the locked sprite and an
            // X, and is disabled.
            if(CurrentLevelCount > levelCount)
            {
                this.gameObject.GetComponent<Image>().sprite = LockedLevelSprite;
                this.gameObject.GetComponentInChildren<Text>().text = "X";
                this.gameObject.GetComponent<Button>().enabled = false;
            }
            else
            {
                this.gameObject.GetComponentInChildren<Text>().text = CurrentLevelCount.ToString();
                if(PlayerPrefs.HasKey("PlayedLevel"))
                {
                    string playedLevel = PlayerPrefs.GetString("PlayedLevel");
                    // PlayedLevel holds comma-separated level numbers; a match switches this
                    // button to the entered sprite.
                    string[] arrayNumbers = playedLevel.Split(',');
                    foreach (var item in arrayNumbers)
                    {
                        int itemLevelNumber = IntParseFast(item);
                        if(itemLevelNumber == CurrentLevelCount)
                        {
                            this.gameObject.GetComponent<Image>().sprite = EnteredLevelSprite;
                        }
                    }
                }
            }
        }
    }

    public void ToLevel()
    {
        GameObject.Find("Camera").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("ToLevel", CurrentLevelCount);
        StartCoroutine(LoadingPanel());
    }

    IEnumerator LoadingPanel()
    {
        Debug.Log("Loading Panel");
        objLoadingPanel.SetActive(true);

        int rndA, rndB, rndC, rndD;
        rndA = Random.Range(1, 60);
        rndB = Random.Range(70, 80);
        rndC = Random.Range(80, 90);
        rndD = Random.Range(90, 95);

        // The upper bound is drawn again from 95 to 99 on each iteration. When i reaches any of
        // the four random values, the bar pauses for an extra second.
        for (int i = 0; i < Random.Range(95, 100); i++)
        {
            objLoadingPanel.GetComponentInChildren<Slider>().value = i;
            objLoadingPanel.GetComponentInChildren<Slider>().GetComponentInChildren<Text>().text = "% " + i.ToString();
            if (i == rndA || i == rndB || i == rndC || i == rndD)
            {
                yield return new WaitForSeconds(1f);
            }
            yield return new WaitForSeconds(.02f);
        }

        // Keeps the AdmobInterstitial object alive across the scene load.
        DontDestroyOnLoad(GameObject.Find("AdmobInterstitial"));

        Application.LoadLevel(4);
    }


}
