/*
 * Runs one coin-collecting round whose size comes from the level saved in PlayerPrefs. Awake reads
 * the level, and Start scatters coins over distinct, randomly chosen CheckPoint objects. Each
 * frame, Update counts the remaining Coin objects, toggles a banner ad, checks for a timeout or a
 * win, and advances the countdown. Either ending shows a message and pauses audio; three seconds
 * later, WaitAndPrint unpauses audio and reloads the NewWorld scene. OnGUI draws the time left and
 * the coin count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class GameSettings : MonoBehaviour
{

    public GameObject coin;
    public int perLevelCoinCount;
    public int perLevelTime;
    /// <summary>
    /// Coins for this round, gameLevel times perLevelCoinCount; this is the most that Start will
    /// spawn.
    /// </summary>
    int gameCoinCount;
    /// <summary>
    /// Seconds remaining; starts at gameCoinCount times perLevelTime, so each coin adds
    /// perLevelTime seconds.
    /// </summary>
    float gameTimeLeft;
    int gameLevel = 1;
    GameObject[] checkPoints;
    GameObject[] coins;
    int leftCoinCount;
    bool gameOver;
    public GameObject endMessage;
    public GameObject endGui;

    void Awake()
    {
        // Without a saved key the round is level 1; a win writes the next level under this key.
        if (PlayerPrefs.HasKey("Level"))
        {
            gameLevel = PlayerPrefs.GetInt("Level");

        }
        else
        {
            gameLevel = 1;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Example: level 3 with perLevelCoinCount 2 and perLevelTime 10 gives 6 coins and 60
        // seconds.
        gameCoinCount = gameLevel * perLevelCoinCount;
        gameTimeLeft = gameCoinCount * perLevelTime;
        checkPoints = GameObject.FindGameObjectsWithTag("CheckPoint");


        // Draws random checkpoint indices until gameCoinCount distinct ones are kept, or every
        // checkpoint when there are fewer.
        List<int> checkPointIndices = new List<int>();
        while (checkPointIndices.Count < gameCoinCount && checkPointIndices.Count < checkPoints.Length)
        {
            int randomIndex = Random.Range(0, checkPoints.Length);
            if (!checkPointIndices.Contains(randomIndex))
            {
                checkPointIndices.Add(randomIndex);
            }
        }
        // One coin per kept index, so a scene with fewer checkpoints than gameCoinCount gets fewer
        // coins. With no checkpoints, none spawn, and the first Update finds zero coins and takes
        // the win branch.
        for (int i = 0; i < checkPointIndices.Count; i++)
        {
            Instantiate(coin, checkPoints[checkPointIndices[i]].transform.position, checkPoints[checkPointIndices[i]].transform.rotation);
        }
    }

    IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        print("WaitAndPrint " + Time.time);
        AudioListener.pause = false;
        // Audio is unpaused before the load so the next scene has sound; the reload picks up
        // whatever level PlayerPrefs now holds.
        Application.LoadLevel("NewWorld");

    }

    // Update is called once per frame
    void Update()
    {
        // Counting by tag every frame picks up coins removed by pickups without any callback;
        // leftCoinCount is also what OnGUI shows.
        coins = GameObject.FindGameObjectsWithTag("Coin");
        leftCoinCount = coins.Length;

        // A banner is requested only when fewer than 3 coins remain on a level other than 1;
        // otherwise it is removed or hidden, and both run every frame.
        if (leftCoinCount < 3 && gameLevel != 1)
        {
            if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
            {
                StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP);
            }
            else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
            {
                AdmobControl.ShowBanner();
            }
        }
        else
        {
            if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
            {
                StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.TOP);
            }
            else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
            {
                AdmobControl.HideBanner();
            }
        }


        // Running out of time is checked before the empty coin count. Both endings pause audio and
        // reload the scene after 3 seconds, but only a win saves the next level. Each ending runs
        // once, and the countdown stops with it.
        if (gameOver)
        {
            return;
        }
        if (gameTimeLeft <= 0)
        {
            gameOver = true;
            endGui.SetActive(false);
            endMessage.SetActive(true);
            endMessage.GetComponentInChildren<Text>().text = "You Lose!";

            // Clamped to 0 so the displayed time does not go negative.
            gameTimeLeft = 0;
            AudioListener.pause = true;
            StartCoroutine(WaitAndPrint(3.0F));
        }
        else if (gameTimeLeft != 0 && coins.Length == 0)
        {
            gameOver = true;
            endGui.SetActive(false);
            endMessage.SetActive(true);
            endMessage.GetComponentInChildren<Text>().text = "Excellent!";
            // Only a win advances the saved level; a loss replays the same one.
            PlayerPrefs.SetInt("Level", gameLevel + 1);
            AudioListener.pause = true;
            StartCoroutine(WaitAndPrint(3.0F));
        }
        if (!gameOver)
        {
            // Scaled time, so the countdown slows or stops along with timeScale.
            gameTimeLeft -= Time.deltaTime;
        }
        
    }

    void OnGUI()
    {
        GUI.color = new Color32(255, 255, 255, 200);
        GUI.contentColor = Color.white;
        GUI.skin.box.fontSize = GUI.skin.label.fontSize = 16;
        // Rects are screen fractions, so the boxes keep their place across resolutions; the "0"
        // format rounds the time to whole seconds.
        GUI.Box(new Rect(Screen.width * 9 / 26, Screen.height * 12 / 14, Screen.width / 6, Screen.height / 12), "Time: " + gameTimeLeft.ToString("0"));
        GUI.skin.box.fontSize = GUI.skin.label.fontSize = 16;
        GUI.Box(new Rect(Screen.width * 14 / 26, Screen.height * 12 / 14, Screen.width / 9, Screen.height / 12), "Coin:" + leftCoinCount);
    }
}
