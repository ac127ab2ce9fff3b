/*
 * Keeps per-player daily allowances, counters and sign-in streaks in Unity PlayerPrefs, behind a
 * singleton that is created on first use and survives scene loads. The first access to Instace
 * builds the object and runs Init. Init uses IsNewGoIntoGameDay to detect the first launch of a
 * calendar day, refills the daily counters, then loads the remaining free revives into memory. The
 * Can* properties read in-memory counters, while the *Success methods change those counters or
 * read, modify and write PlayerPrefs keys, saving at once. Date and counter storage goes through
 * PlayerPrefsTools, using the key strings in PlayerPrefsNames.
 */
using UnityEngine;
using System;

public class PlayerData : MonoBehaviour {
    /// <summary>
    /// Daily allowance of free revives. Init writes it back as the remaining count on the first
    /// launch of each day, and PlayerPrefsTools uses it as the default when nothing is stored.
    /// </summary>
    public const int DAY_RESURGENCE_TIMESA = 3;	//复活次数
    /// <summary>
    /// Value WatchCount is reset to each new day. RewardSuccess sends a distinct tracking event for
    /// each remaining count from 9 down to 0, so ten watches cover every case.
    /// </summary>
    public const int DAY_REWARDS_TIMES = 10;		//奖励次数

    /// <summary>
    /// Refill value for UseCarCount on a new day, and the default DemoSuccess uses when that key is
    /// missing.
    /// </summary>
    public const int DAY_DEMO_TIMES = 3;			//广告次数
    public const int DAY_FREEGOLD_TIMES = 3;		//免费金币次数

    /// <summary>
    /// Cooldown in seconds. PlayerPrefsTools.LastFreeGoldDate subtracts it from the current Unix
    /// stamp as its default, so an unrecorded stamp reads as exactly one cooldown ago.
    /// </summary>
    public const int DAY_FREE_GOLD_COOL_TIME = 900;//转轮冷却时间

    /// <summary>
    /// Starting count of coin revives; zero makes the first coin revive cost CoinsResurgenceStart
    /// alone.
    /// </summary>
    public const int DAY_COINSRESURGENCE_TIMES = 0;//金币复活次数
	
	public const int DAY_ACHIEVEMENT_TIMES = 1;	//成绩分享次数
    public const int DAY_SIGNPANEL_TIMES = 1;		//签到分享次数

    public const int PlayerCoins = 200;	

    public static string VersionName = string.Empty;

    /// <summary>
    /// Backing field for Instace; assigned once, under _lock, the first time the property runs.
    /// </summary>
    private static PlayerData _instance = null;
    private static readonly object _lock = new object();

    public delegate void OnValueChangeEventHandle();
    //Event Listeners
    public event OnValueChangeEventHandle OnLoginDayChange;


    /// <summary>
    /// Double-checked lock: the outer null test skips locking once the instance exists, and the
    /// inner test stops two threads that both saw null from creating two objects. Init runs after
    /// _instance is assigned, once per process.
    /// </summary>
    public static PlayerData Instace
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject singleTon = new GameObject("(SingleTon)PlayerData");
                        _instance = singleTon.AddComponent<PlayerData>();
                        // DontDestroyOnLoad keeps the holder object, and so the in-memory
                        // counters, alive across scene changes.
                        DontDestroyOnLoad(singleTon);
                        _instance.Init();
                    }
                }

            }
            return _instance;
        }
    }

	public void Build()
	{

	}	
	
	//获取到该关卡
	public int GetUserLeveCount()
    {
		// Returns 0 if ToLevel was never written, as PlayerPrefs.GetInt does for a missing key.
		return PlayerPrefs.GetInt("ToLevel");
	}
	
	//获取现在选着的车型
	public int GetNowChooseCar()
	{
		return PlayerPrefs.GetInt("MyCar");
	}

    #region 记录时间

    /// <summary>
    /// True when the stored sign-in date is exactly yesterday's calendar date, compared field by
    /// field so the time of day is ignored. For example, a record of the 4th checked on the 5th is
    /// true, while a record of the 3rd or of today is false.
    /// </summary>
    private bool IsPreSignedDay
    {
        get
        {
            DateTime recordDateTime = PlayerPrefsTools.LastRecoredSignedDate;
            DateTime today = DateTime.Now.AddDays(-1);
            if (recordDateTime.Year == today.Year &&
                recordDateTime.Month == today.Month &&
                recordDateTime.Day == today.Day)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Not a pure read: when the stored entry date differs from today, it records today and returns
    /// true. Only the first read on a given calendar day sees true, and every later read that day
    /// sees false. A never-written date reads as 0001-01-01, so the first launch counts as a new
    /// day.
    /// </summary>
    public bool IsNewGoIntoGameDay
    {
        get
        {
            DateTime recordDateTime = PlayerPrefsTools.LastRecoredGoIntoGameDate;
            if (recordDateTime.Year != DateTime.Now.Year ||
               recordDateTime.Month != DateTime.Now.Month ||
                recordDateTime.Day != DateTime.Now.Day)
            {
                Debug.Log(recordDateTime.Year + "---" + recordDateTime.Month + "---" + recordDateTime.Day);
                PlayerPrefsTools.RecordGoIntoTime();
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// This and the other private same-day checks return true only when the matching stored date
    /// equals today's year, month and day. A never-written date is 0001-01-01 and gives false.
    /// </summary>
    private bool IsSameResurgenceDay
    {
        get
        {
            DateTime recordDateTime = PlayerPrefsTools.LastRecoredResurgenceDate;
            if (recordDateTime.Year == DateTime.Now.Year &&
                recordDateTime.Month == DateTime.Now.Month &&
                recordDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }
    private bool IsSameRewardDay
    {
        get
        {
            DateTime recordDateTime = PlayerPrefsTools.LastRecoredRewardDate;
            if (recordDateTime.Year == DateTime.Now.Year &&
                recordDateTime.Month == DateTime.Now.Month &&
                recordDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }
    private bool IsSameDemoDay
    {
        get
        {
            DateTime recordDateTime = PlayerPrefsTools.LastRecoredDemoDate;
            if (recordDateTime.Year == DateTime.Now.Year &&
                recordDateTime.Month == DateTime.Now.Month &&
                recordDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }
    private bool IsSameFreeGoldDay
    {
        get
        {
            DateTime recordDateTime = PlayerPrefsTools.LastRecoredFreeGoldDate;
            if (recordDateTime.Year == DateTime.Now.Year &&
                recordDateTime.Month == DateTime.Now.Month &&
                recordDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }
    private bool IsSameCoinsResurgeceDay
    {
        get
        {
            DateTime recordDateTime = PlayerPrefsTools.LastRecoredCoinsResurgenceDate;
            if (recordDateTime.Year == DateTime.Now.Year &&
                recordDateTime.Month == DateTime.Now.Month &&
                recordDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }
    private bool IsSameAchievementDay
    {
        get
        {
            DateTime recordDateTime = PlayerPrefsTools.LastRecoredAchievementDate;
            if (recordDateTime.Year == DateTime.Now.Year &&
                recordDateTime.Month == DateTime.Now.Month &&
                recordDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }
    private bool IsSameSignedPaneltDay
    {
        get
        {
            DateTime recordDateTime = PlayerPrefsTools.LastRecoredSignedPanelDate;
            if (recordDateTime.Year == DateTime.Now.Year &&
                recordDateTime.Month == DateTime.Now.Month &&
                recordDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 检查次数是否足够

    /// <summary>
    /// Each Can* check is true only while its in-memory counter is above zero; a counter that has
    /// gone negative also reads as unavailable.
    /// </summary>
    public bool CanResurgence
    {
        get { return _resurgenceTimes > 0 ? true : false; }
    }
    public bool CanReward
    {
        get { return _rewardsTiimes > 0 ? true : false; }
    }
    public bool CanDemo
    {
        get { return _demoTimes > 0 ? true : false; }
    }
    /// <summary>
    /// Coin revives open only after the free revives are used up to exactly zero and the stored
    /// coin balance covers the current price from CoinsNeedResurgence.
    /// </summary>
    public bool CanCoinsResurgence
    {
        get
        {
            if (_resurgenceTimes == 0 &&
                (PlayerPrefs.GetInt("Coins") >= CoinsNeedResurgence()))

            {
                return true;
            }
            else
                return false;
        }
    }
    /// <summary>
    /// The price grows linearly with the stored number of coin revives: 100 to start plus 100 per
    /// earlier use, so after two coin revives the next costs 100 + 2 * 100 = 300. The key read here
    /// is the same string that PlayerPrefsTools.SetCoinsResurgenceTimes writes.
    /// </summary>
    public int CoinsNeedResurgence()
    {
        return PlayerPrefsNames.CoinsResurgenceStart +( PlayerPrefs.GetInt("CoinsResurgenceTimes") * PlayerPrefsNames.CoinsResurgenceRate);
    }
    public bool CanFreeGold
    {
        get { return _freeGoldTimes > 0 ? true : false; }
    }
    public bool CanAchievement
    {
        get { return _achievementTimes > 0 ? true : false; }
    }
    public bool CanSignedPanel
    {
        get { return _signedPanelTimes > 0 ? true : false; }
    }
    #endregion

    /// <summary>
    /// Set only by SetCurLevelIndex and held in memory, so it reads 0 after a restart until set
    /// again.
    /// </summary>
    public int CurLevelIndex
    {
        get { return _curLevelIndex; }
    }

    #region 初始化
    private int _resurgenceTimes;
    private int _curLevelIndex;
    private int _rewardsTiimes;
    private int _demoTimes;
    private int _freeGoldTimes;
    private int _coinResurgenceTimes;
    private int _achievementTimes;

    private int _sumSuccessTimes = 0;

    private int _sumFailTimes = 0;

//签到次数
    private int _sumSignedNum;
    private int _signedPanelTimes;
    /// <summary>
    /// Runs once, from Instace. On the first launch of a day it refills the watch and car counts,
    /// clears a fixed set of flag keys to 0 and resets remaining free revives to
    /// DAY_RESURGENCE_TIMESA. On every run it then loads the remaining revives, which keeps
    /// _resurgenceTimes in step with storage for ResurgenceSuccess.
    /// </summary>
    private void Init()
    {
        if (IsNewGoIntoGameDay)
        {

            PlayerPrefs.SetInt("WatchCount", DAY_REWARDS_TIMES);
            PlayerPrefs.SetInt("UseCarCount", DAY_DEMO_TIMES);

            PlayerPrefs.SetInt("IsHaveCount", 0);
            PlayerPrefs.SetInt("IsHaveDraw", 0);

            PlayerPrefs.SetInt("cfie6n", 0);
            PlayerPrefs.SetInt("q70de6", 0);
            PlayerPrefs.SetInt("lqo04k", 0);
            PlayerPrefs.SetInt("mmb0r1", 0);
            PlayerPrefs.SetInt("81h4y7", 0);
            PlayerPrefs.SetInt("kfm9qy", 0);
            PlayerPrefs.SetInt("okfu1d", 0);
            PlayerPrefs.SetInt("6fwmrs", 0);
            PlayerPrefs.SetInt("gvhvi8", 0);
            PlayerPrefs.SetInt("pczky7", 0);
            PlayerPrefs.SetInt("xbvvc5", 0);
            PlayerPrefs.SetInt("jjkq9k", 0);
            PlayerPrefs.SetInt("lwcyi2", 0);
            PlayerPrefs.SetInt("k4cwec", 0);
            PlayerPrefs.SetInt("d4pcdk", 0);
            PlayerPrefs.SetInt("d5vffp", 0);
            PlayerPrefs.SetInt("dy6liu", 0);
            PlayerPrefs.SetInt("7awcho", 0);
            PlayerPrefs.SetInt("vitstc", 0);
            PlayerPrefs.SetInt("63xwe3", 0);
            PlayerPrefs.SetInt("2fsci3", 0);
            PlayerPrefs.SetInt("6krk7b", 0);
            PlayerPrefs.SetInt("7zu5vo", 0);
            PlayerPrefs.SetInt("7yblw9", 0);

            PlayerPrefsTools.SetRemainingResurgenceTimes(DAY_RESURGENCE_TIMESA);

        }
        // Read after the reset so that a new day loads the refilled value; with no stored value
        // the getter falls back to DAY_RESURGENCE_TIMESA.
        _resurgenceTimes = PlayerPrefsTools.RemainingResurgenceTimes;
        // A single Save covers the direct SetInt calls above, which do not save on their own.
        PlayerPrefs.Save();
    }
    #endregion

    #region 只是简单的操作工具

	//从奖励界面看广告获奖的东西
	
	public void RewardSuccess()
	{
		// A missing WatchCount reads as 0 here, so a call before any daily reset drops it to -1
		// and sends no event.
		int count = PlayerPrefs.GetInt("WatchCount",0);
		count = count-1;

		// Each remaining count from 9 to 0 sends its own event. Any other value, such as a
		// negative count, sends none, and the count is still stored.
		switch (count) {
			case 9:
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("z68r8b");
				break;
			case 8:
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("dwq8tl");
				break;
			case 7:
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("drtgsp");
				break;
			case 6:
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("o6wz1m");
				break;
			case 5:
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("dp0tsl");
				break;
			case 4:
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("9sj5aa");
				break;
			case 3:
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("5tne5l");
				break;
			case 2:
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("a9tx4q");
				break;
			case 1:
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("a5l5xd");
				break;
			case 0:
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("qj0f1v");
				break;
		}

		
		PlayerPrefs.SetInt("WatchCount",count);
		PlayerPrefs.Save();
	}
	
	//根据广告几次刷新车型
	
	public void DemoSuccess()
	{
		// Counts down one car refresh per call with no lower bound; a missing key starts from
		// DAY_DEMO_TIMES, so the first call stores 2.
		int count = PlayerPrefs.GetInt("UseCarCount",DAY_DEMO_TIMES);
		count = count-1;
		PlayerPrefs.SetInt("UseCarCount",count);
		PlayerPrefs.Save();
	}
	
	//战败时记录次数
	public void AddFailCount()
	{
		// FailCount is the run of losses since the last win and is cleared by RefreshFailedCount,
		// while FailedCount in AddFaildCount only grows.
		int failCount = PlayerPrefs.GetInt("FailCount",0);
		failCount = failCount+1;
		
		PlayerPrefs.SetInt("FailCount",failCount);
		PlayerPrefs.Save();
	}
	
	
	//胜利时刷新次数
	public void RefreshFailedCount()
	{
		PlayerPrefs.SetInt("FailCount",0);
		PlayerPrefs.Save();
	}
	
	//真实的失败次数
	public void AddFaildCount()
	{
		int failCount = PlayerPrefs.GetInt("FailedCount",0);
		failCount = failCount+1;
		Debug.Log(failCount);
		PlayerPrefs.SetInt("FailedCount",failCount);
		PlayerPrefs.Save();
	}
	
	//记录真实的赢得次数
	public void AddSuccessCount()
	{
		int SuccessCount = PlayerPrefs.GetInt("SuccessCount",0);
		SuccessCount = SuccessCount+1;
		
		PlayerPrefs.SetInt("SuccessCount",SuccessCount);
		PlayerPrefs.Save();
	}

    public void ResurgenceSuccess()
    {
        // The decrement is mirrored to storage at once, so the remaining count survives a restart
        // and is reloaded by Init.
        _resurgenceTimes--;
        PlayerPrefsTools.SetRemainingResurgenceTimes(_resurgenceTimes);
    }
    public void FreeGoldSuccess()
    {
        _freeGoldTimes--;
        PlayerPrefsTools.SetRemainingFreeGoldTimes(_freeGoldTimes);
    }

    public void CoinsResurgenceSuccess()
    {
        // The stored total written here is what CoinsNeedResurgence reads, so the value written
        // sets the next coin revive price.
        _coinResurgenceTimes++;
        PlayerPrefsTools.SetCoinsResurgenceTimes(_coinResurgenceTimes);
    }
    public void AchievementSuccess()
    {
        _achievementTimes--;
        PlayerPrefsTools.SetAchievementTimes(_achievementTimes);
    }
    public void SignedPanelSuccess()
    {
        _signedPanelTimes--;
        PlayerPrefsTools.SetSignedPanelTimes(_signedPanelTimes);
    }


    public void ToatalWinSuccess()
    {
        // The field only caches the total; the increment starts from the stored PlayerPrefs value,
        // so the count carries across sessions.
        _sumSuccessTimes = PlayerPrefs.GetInt("SumSuccessTimes", 0);
        _sumSuccessTimes++;
        PlayerPrefs.SetInt("SumSuccessTimes", _sumSuccessTimes);
        PlayerPrefs.Save();
    }

    public void TotalFailSucess() 
    {
        _sumFailTimes = PlayerPrefs.GetInt("SumFailTimes", 0);
        _sumFailTimes ++;
        PlayerPrefs.SetInt("SumFailTimes",_sumFailTimes); 
        PlayerPrefs.Save(); 


    }
    /// <summary>
    /// Extends the sign-in streak when the last recorded sign-in date was yesterday, and otherwise
    /// restarts it at 1. It reads the date written by PlayerPrefsTools.RecordSigndeTime, so that
    /// record must still hold the previous sign-in when this runs. If today's date is recorded
    /// first, the date is no longer yesterday and the streak restarts at 1.
    /// </summary>
    public void TotalSignedSucess() //签到记录
    {
        if (IsPreSignedDay == false)//false
        {
            // This write of 0 is replaced by 1 before Save, so the stored result of this branch is
            // 1.
            PlayerPrefs.SetInt("SignedNum", 0);
            _sumSignedNum = 0;
            _sumSignedNum++;
            PlayerPrefs.SetInt("SignedNum", _sumSignedNum);
            PlayerPrefs.Save();
        }
        else//true
        {
            // Example: a stored 3 with yesterday's date becomes 4.
            _sumSignedNum = PlayerPrefs.GetInt("SignedNum", 0);
            _sumSignedNum++;
            PlayerPrefs.SetInt("SignedNum", _sumSignedNum);
            PlayerPrefs.Save();
        }
    }
    public void RestartSignNum() 
    {
        // A streak of 7 or more is cleared to 0 and anything below 7 is left unchanged, so a
        // seven-entry cycle restarts after the seventh sign-in.
        _sumSignedNum = PlayerPrefs.GetInt("SignedNum", 0);

        if (_sumSignedNum>=7)
        {
            PlayerPrefs.SetInt("SignedNum", 0);
            PlayerPrefs.Save();
        }
    }





    public void SetCurLevelIndex(int levelIndex)
    {
        // Held in memory only; nothing is written to PlayerPrefs.
        _curLevelIndex = levelIndex;
    }
    #endregion

    #region 时间戳处理

    /// <summary>
    /// 将c# DateTime时间格式转换为Unix时间戳格式
    /// </summary>
    /// <param name="time">时间</param>
    /// <returns>int</returns>
    public static int ConvertDateTimeToTimeStamp(DateTime time)
    {
        // The epoch is built with no kind and converted to local time, so subtracting it from a
        // local time such as DateTime.Now gives seconds since the Unix epoch. For example, in a
        // UTC+8 zone startTime is 1970-01-01 08:00 local.
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
        // The int cast truncates TotalSeconds toward zero.
        return (int)(time - startTime).TotalSeconds;
    }

    /// <summary>
    /// 获取当前系统时间戳
    /// </summary>
    /// <returns></returns>
    public static int GetTimeNowTimeStamp()
    {
        return ConvertDateTimeToTimeStamp(DateTime.Now);
    }
    #endregion
}
