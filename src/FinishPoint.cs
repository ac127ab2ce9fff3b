/*
 * Marks a level as finished when any collider enters the trigger. It reads the target level and
 * the unlocked count from PlayerPrefs and advances the count when the newest level is finished. It
 * then calls CarToPoint.GameWin on the "GAME_SETTINGS" object and sends a per-level tracking event
 * the first time each level from 1 to 20 is finished. Nothing happens when "ToLevel" is missing or
 * 0, or when it exceeds TotalLevelCount.
 */
using UnityEngine;

public class FinishPoint : MonoBehaviour
{

    /// <summary>
    /// Both fields are re-read from PlayerPrefs on every entry, so they carry no state between
    /// entries.
    /// </summary>
    private int ToLevel;
    private int LevelCount;

    /// <summary>
    /// There is no tag or layer check, so every entering collider counts. GameWin ignores a repeat,
    /// but the LevelCount update below runs again.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        if (PlayerPrefs.HasKey("ToLevel"))
        {
            ToLevel = PlayerPrefs.GetInt("ToLevel");
            // A missing "LevelCount" counts as 1, the same default CarToPoint.GameWin uses.
            LevelCount = PlayerPrefs.GetInt("LevelCount", 1);
            if (ToLevel != 0)
            {
                // The level limit comes from the CarToPoint instance in the scene, not from this
                // object.
                if (ToLevel <= GameObject.Find("GAME_SETTINGS").GetComponent<CarToPoint>().TotalLevelCount)
                {
                    // Only finishing the newest unlocked level unlocks another. ToLevel 4 with
                    // LevelCount 4 stores 5, while replaying level 2 with LevelCount 5 writes 5
                    // back unchanged.
                    if (ToLevel == LevelCount)
                    {
                        LevelCount++;
                    }

                    PlayerPrefs.SetInt("LevelCount", LevelCount);

                    // GameWin runs before the events below and reads the LevelCount just written.
                    GameObject.Find("GAME_SETTINGS").GetComponent<CarToPoint>().GameWin();
                    // Each level from 1 to 20 has its own flag key. Its event is sent only while
                    // that key reads 0, after which the key is set to 1 and saved, so repeat
                    // finishes send nothing. Levels above 20 send no event.
                    if (ToLevel == 1 && PlayerPrefs.GetInt("one") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("xo62xp");
                        PlayerPrefs.SetInt("one", 1);
                        PlayerPrefs.Save();

                        Debug.Log("asdasd"+ ToLevel);
                    }
                    if (ToLevel == 2 && PlayerPrefs.GetInt("two") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("3yz9k0");
                        PlayerPrefs.SetInt("two", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 3 && PlayerPrefs.GetInt("three") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("wj7d1z");
                        PlayerPrefs.SetInt("three", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 4 && PlayerPrefs.GetInt("four") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("jfrfg4");
                        PlayerPrefs.SetInt("four", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 5 && PlayerPrefs.GetInt("five") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("8ztr53");
                        PlayerPrefs.SetInt("five", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 6 && PlayerPrefs.GetInt("six") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("5lbjot");
                        PlayerPrefs.SetInt("six", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 7 && PlayerPrefs.GetInt("senven") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("h2mcp4");
                        PlayerPrefs.SetInt("senven", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 8 && PlayerPrefs.GetInt("eight") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("ulbnn4");
                        PlayerPrefs.SetInt("eight", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 9 && PlayerPrefs.GetInt("nine") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("2s6hgy");
                        PlayerPrefs.SetInt("nine", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 10 && PlayerPrefs.GetInt("ten") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("tpdhgs");
                        PlayerPrefs.SetInt("ten", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 11 && PlayerPrefs.GetInt("eleven") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("40csok");
                        PlayerPrefs.SetInt("eleven", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 12 && PlayerPrefs.GetInt("twelve") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("54gzns");
                        PlayerPrefs.SetInt("twelve", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 13 && PlayerPrefs.GetInt("thirteen") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("qwt5y5");
                        PlayerPrefs.SetInt("thirteen", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 14 && PlayerPrefs.GetInt("fourteen") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("xjfqdi");
                        PlayerPrefs.SetInt("fourteen", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 15 && PlayerPrefs.GetInt("fifteen") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("cujoax");
                        PlayerPrefs.SetInt("fifteen", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 16 && PlayerPrefs.GetInt("sixteen") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("j3j0yl");
                        PlayerPrefs.SetInt("sixteen", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 17 && PlayerPrefs.GetInt("seventeen") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("noflkj");
                        PlayerPrefs.SetInt("seventeen", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 18 && PlayerPrefs.GetInt("eighteen") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("18zapc");
                        PlayerPrefs.SetInt("eighteen", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 19 && PlayerPrefs.GetInt("nineteen") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("5c6n3r");
                        PlayerPrefs.SetInt("nineteen", 1);
                        PlayerPrefs.Save();
                    }
                    if (ToLevel == 20 && PlayerPrefs.GetInt("twenty") == 0)
                    {
                        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("4bav4e");
                        PlayerPrefs.SetInt("twenty", 1);
                        PlayerPrefs.Save();
                    }
                   
                }
                else
                {
                    ToLevel = 1;
                }
            }
        }
    }
}
