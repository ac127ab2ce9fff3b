/*
 * A lazily created singleton that keeps the current run time and reads level progress from
 * PlayerPrefs. Record times and run times are both shown as two-digit minutes and seconds joined
 * by a dot.
 */
using UnityEngine;
using TextureUtil;

public class GameManager
{
    private static GameManager _instance;
    public static GameManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameManager();
            }
            return _instance;
        }
    }

    public float runTime { get; set; }

    public int GetLevelRecord(int level)
    {
        string key = "LevelRecord" + level;
        // A level with no saved record returns 0, which is shown as 00.00.
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return 0;
    }

    public string GetLevelRecordString(int level)
    {
        int total = GetLevelRecord(level);
        // For example, 125 seconds gives 02.05, and 6000 seconds gives 100.00, because D2 only
        // sets a minimum width.
        return string.Format("{0:D2}", (total / 60)) + "." + string.Format("{0:D2}", (total % 60));
    }



    public string curTimeString
    {
        get
        {
            int total =(int)runTime;
            return string.Format("{0:D2}", (total / 60)) + "." + string.Format("{0:D2}", (total % 60));
        }
    }

    public string curLevelRecordString
    {
        get
        {
            return GetLevelRecordString(curLevel);
        }
    }

    public int curLevel
    {
        get
        {
            // Falls back to level 0 when no ToLevel value has been saved.
            return PlayerPrefs.HasKey("ToLevel")?PlayerPrefs.GetInt("ToLevel"):0;
        }
    }





}
