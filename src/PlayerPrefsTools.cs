/*
 * Wraps Unity PlayerPrefs reads and writes for PlayerData. Each dated event is stored as three int
 * keys for year, month and day; these are read back into a DateTime and written from DateTime.Now
 * by the matching Record* method. Counter getters fall back to PlayerData's daily constants when a
 * key is missing, and each setter and Record* method calls PlayerPrefs.Save right away. The unlock
 * helpers keep the highest unlocked level, which only rises.
 */
using System;
using UnityEngine;


public class PlayerPrefsTools
{
    #region 记录时间


    /// <summary>
    /// A missing year, month or day key falls back to that part of DateTime.MinValue, so an
    /// unrecorded date becomes 0001-01-01 and never matches today. If the stored parts form no real
    /// date, such as day 31 in month 2, the DateTime constructor throws
    /// ArgumentOutOfRangeException. The other date getters below follow the same pattern with their
    /// own keys.
    /// </summary>
    public static DateTime LastRecoredGoIntoGameDate
    {
        get
        {
            int year = PlayerPrefs.GetInt(PlayerPrefsNames.LastGoIntoGameYear, DateTime.MinValue.Year);
            int month = PlayerPrefs.GetInt(PlayerPrefsNames.LastGoIntoGameMonth, DateTime.MinValue.Month);
            int day = PlayerPrefs.GetInt(PlayerPrefsNames.LastGoIntoGameDay, DateTime.MinValue.Day);
            return new DateTime(year, month, day);
        }
    }
    //免费复活上次记录
    public static DateTime LastRecoredResurgenceDate
    {
        get
        {
            int year = PlayerPrefs.GetInt(PlayerPrefsNames.LastResurgenceYear, DateTime.MinValue.Year);
            int month = PlayerPrefs.GetInt(PlayerPrefsNames.LastResurgenceMonth, DateTime.MinValue.Month);
            int day = PlayerPrefs.GetInt(PlayerPrefsNames.LastResurgenceDay, DateTime.MinValue.Day);
            return new DateTime(year, month, day);
        }
    }
    public static DateTime LastRecoredRewardDate
    {
        get
        {
            int year = PlayerPrefs.GetInt(PlayerPrefsNames.LastRewardYear, DateTime.MinValue.Year);
            int month = PlayerPrefs.GetInt(PlayerPrefsNames.LastRewardMonth, DateTime.MinValue.Month);
            int day = PlayerPrefs.GetInt(PlayerPrefsNames.LastRewardDay, DateTime.MinValue.Day);
            return new DateTime(year, month, day);
        }
    }
    public static DateTime LastRecoredDemoDate
    {
        get
        {
            int year = PlayerPrefs.GetInt(PlayerPrefsNames.LastDemoYear, DateTime.MinValue.Year);
            int month = PlayerPrefs.GetInt(PlayerPrefsNames.LastDemoMonth, DateTime.MinValue.Month);
            int day = PlayerPrefs.GetInt(PlayerPrefsNames.LastDemoDay, DateTime.MinValue.Day);
            return new DateTime(year, month, day);
        }
    }

    public static DateTime LastRecoredFreeGoldDate
    {
        get
        {
            int year = PlayerPrefs.GetInt(PlayerPrefsNames.LastFreeGoldYear, DateTime.MinValue.Year);
            int month = PlayerPrefs.GetInt(PlayerPrefsNames.LastFreeGoldMonth, DateTime.MinValue.Month);
            int day = PlayerPrefs.GetInt(PlayerPrefsNames.LastFreeGoldDay, DateTime.MinValue.Day);
            return new DateTime(year, month, day);
        }
    }
    //新增免费转轮时间戳
    public static int LastFreeGoldDate
    {
        get
        {
            // A Unix-second stamp from PlayerData.GetTimeNowTimeStamp. With no stored value it
            // returns now minus DAY_FREE_GOLD_COOL_TIME; for example, now 1,000,000 gives 999,100,
            // so the time elapsed since the stamp equals one full cooldown.
            return PlayerPrefs.GetInt(PlayerPrefsNames.LastFreeGoldRecordStamp, PlayerData.GetTimeNowTimeStamp() - PlayerData.DAY_FREE_GOLD_COOL_TIME);
        }
    }
    public static DateTime LastRecoredCoinsResurgenceDate
    {
        get
        {
            int year = PlayerPrefs.GetInt(PlayerPrefsNames.LastCoinsResurgenceYear, DateTime.MinValue.Year);
            int month = PlayerPrefs.GetInt(PlayerPrefsNames.LastCoinsResurgenceMonth, DateTime.MinValue.Month);
            int day = PlayerPrefs.GetInt(PlayerPrefsNames.LastCoinsResurgenceDay, DateTime.MinValue.Day);
            return new DateTime(year, month, day);
        }
    }
    public static DateTime LastRecoredAchievementDate
    {
        get
        {
            int year = PlayerPrefs.GetInt(PlayerPrefsNames.LastAchievementYear, DateTime.MinValue.Year);
            int month = PlayerPrefs.GetInt(PlayerPrefsNames.LastAchievementMonth, DateTime.MinValue.Month);
            int day = PlayerPrefs.GetInt(PlayerPrefsNames.LastAchievementDay, DateTime.MinValue.Day);
            return new DateTime(year, month, day);
        }
    }
    public static DateTime LastRecoredSignedPanelDate
    {
        get
        {
            int year = PlayerPrefs.GetInt(PlayerPrefsNames.LastSignedPanelYear, DateTime.MinValue.Year);
            int month = PlayerPrefs.GetInt(PlayerPrefsNames.LastSignedPanelMonth, DateTime.MinValue.Month);
            int day = PlayerPrefs.GetInt(PlayerPrefsNames.LastSignedPanelDay, DateTime.MinValue.Day);
            return new DateTime(year, month, day);
        }
    }



    /// <summary>
    /// Last sign-in date, which PlayerData.IsPreSignedDay compares with yesterday to decide whether
    /// the streak continues.
    /// </summary>
    public static DateTime LastRecoredSignedDate//记录开始日期
    {
        get
        {
            int year = PlayerPrefs.GetInt(PlayerPrefsNames.LastSignedYear, DateTime.MinValue.Year);
            int month = PlayerPrefs.GetInt(PlayerPrefsNames.LastSignedMonth, DateTime.MinValue.Month);
            int day = PlayerPrefs.GetInt(PlayerPrefsNames.LastSignedDay, DateTime.MinValue.Day);
            return new DateTime(year, month, day);
        }
    }

    #endregion



    #region 次数
    /// <summary>
    /// A missing counter key reads as the full daily allowance from PlayerData, so a fresh install
    /// behaves like the start of a day; the other Remaining* getters follow the same rule.
    /// </summary>
    public static int RemainingResurgenceTimes
    {
        get
        {
            return PlayerPrefs.GetInt(PlayerPrefsNames.RemainingResurgenceTimes, PlayerData.DAY_RESURGENCE_TIMESA);
        }
    }
    public static int RemainingRewardsTimes
    {
        get
        {
            return PlayerPrefs.GetInt(PlayerPrefsNames.RemainingRewardsTimes, PlayerData.DAY_REWARDS_TIMES);
        }
    }
    public static int RemainingDemoTimes
    {
        get
        {
            return PlayerPrefs.GetInt(PlayerPrefsNames.RemainingDemoTimes, PlayerData.DAY_DEMO_TIMES);
        }
    }
    public static int RemainingFreeGoldTimes
    {
        get
        {
            return PlayerPrefs.GetInt(PlayerPrefsNames.RemainingFreeGoldTimes, PlayerData.DAY_FREEGOLD_TIMES);
        }
    }
    /// <summary>
    /// Defaults to DAY_COINSRESURGENCE_TIMES, which is 0, so with no coin revive recorded the price
    /// from PlayerData.CoinsNeedResurgence is 100.
    /// </summary>
    public static int CoinsResurgenceTimes
    {
        get
        {
            return PlayerPrefs.GetInt(PlayerPrefsNames.CoinsResurgenceTimes, PlayerData.DAY_COINSRESURGENCE_TIMES);
        }
    }
    public static int RemainingAchievementTimes
    {
        get
        {
            return PlayerPrefs.GetInt(PlayerPrefsNames.RemainingAchievementTimes, PlayerData.DAY_ACHIEVEMENT_TIMES);
        }
    }
    public static int RemainingSignedPanelTimes
    {
        get
        {
            return PlayerPrefs.GetInt(PlayerPrefsNames.RemainingSignedPanelTimes, PlayerData.DAY_SIGNPANEL_TIMES);
        }
    }

    #endregion

    /// <summary>
    /// Each Record* method stamps today's year, month and day into its own three keys and saves,
    /// which makes the matching PlayerData same-day check true until the date changes.
    /// </summary>
    public static void RecordResurgenceDateTime()
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.LastResurgenceYear, System.DateTime.Now.Year);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastResurgenceMonth, System.DateTime.Now.Month);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastResurgenceDay, System.DateTime.Now.Day);
        PlayerPrefs.Save();
    }
    public static void RecordRewardDateTime()
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.LastRewardYear, System.DateTime.Now.Year);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastRewardMonth, System.DateTime.Now.Month);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastRewardDay, System.DateTime.Now.Day);
        PlayerPrefs.Save();
    }
    public static void RecordDemoDateTime()
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.LastDemoYear, System.DateTime.Now.Year);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastDemoMonth, System.DateTime.Now.Month);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastDemoDay, System.DateTime.Now.Day);
        PlayerPrefs.Save();
    }
    public static void RecordFreeGoldTime()
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.LastFreeGoldYear, System.DateTime.Now.Year);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastFreeGoldMonth, System.DateTime.Now.Month);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastFreeGoldDay, System.DateTime.Now.Day);
        PlayerPrefs.Save();
    }
    public static void RecordCoinsResurgenceTime()
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.LastCoinsResurgenceYear, System.DateTime.Now.Year);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastCoinsResurgenceMonth, System.DateTime.Now.Month);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastCoinsResurgenceDay, System.DateTime.Now.Day);
        PlayerPrefs.Save();
    }
    public static void RecordAchievementTime()
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.LastAchievementYear, System.DateTime.Now.Year);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastAchievementMonth, System.DateTime.Now.Month);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastAchievementDay, System.DateTime.Now.Day);
        PlayerPrefs.Save();
    }
    public static void RecordSigndePanelTime()
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.LastSignedPanelYear, System.DateTime.Now.Year);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastSignedPanelMonth, System.DateTime.Now.Month);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastSignedPanelDay, System.DateTime.Now.Day);
        PlayerPrefs.Save();
    }
    public static void RecordSigndeTime()
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.LastSignedYear, System.DateTime.Now.Year);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastSignedMonth, System.DateTime.Now.Month);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastSignedDay, System.DateTime.Now.Day);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Called from PlayerData.IsNewGoIntoGameDay on the first read of a new day; after this call,
    /// later reads that day report no new day.
    /// </summary>
    public static void RecordGoIntoTime()
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.LastGoIntoGameYear, System.DateTime.Now.Year);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastGoIntoGameMonth, System.DateTime.Now.Month);
        PlayerPrefs.SetInt(PlayerPrefsNames.LastGoIntoGameDay, System.DateTime.Now.Day);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Each Set* method writes one key and saves immediately, so the value persists even if the app
    /// closes right after.
    /// </summary>
    public static void SetRemainingRewardsTimes(int value)
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.RemainingRewardsTimes, value);
        PlayerPrefs.Save();
    }
    public static void SetRemainingResurgenceTimes(int value)
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.RemainingResurgenceTimes, value);
        PlayerPrefs.Save();
    }
    public static void SetRemainingDemoTimes(int value)
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.RemainingDemoTimes, value);
        PlayerPrefs.Save();
    }
    public static void SetRemainingFreeGoldTimes(int value)
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.RemainingFreeGoldTimes, value);
        PlayerPrefs.Save();
    }
    public static void SetCoinsResurgenceTimes(int value)
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.CoinsResurgenceTimes, value);
        PlayerPrefs.Save();
    }
    public static void SetAchievementTimes(int value)
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.RemainingAchievementTimes, value);
        PlayerPrefs.Save();
    }
    public static void SetSignedPanelTimes(int value)
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.RemainingSignedPanelTimes, value);
        PlayerPrefs.Save();
    }
        #region 解锁关卡

    public static int MaxUnlockLevel
    {
        get 
		{
			// Level 1 counts as unlocked when nothing is stored.
			return PlayerPrefs.GetInt(PlayerPrefsNames.MaxUnlockLevel, 1);
		}
    }

    public static void SetMaxUnlockLevel(int level)
    {
        PlayerPrefs.SetInt(PlayerPrefsNames.MaxUnlockLevel, level);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Raises the unlock only when the finished level is at or above the current maximum, and never
    /// lowers it. With a maximum of 3, finishing level 3 stores 4, while finishing level 2 leaves
    /// 3.
    /// </summary>
    public static void CheckToUnlockNextLevel(int curLevelIndex)
    {
        if (curLevelIndex >= MaxUnlockLevel)
        {
            int unlockLevel = curLevelIndex + 1;

            SetMaxUnlockLevel(unlockLevel);
        }
    }
   

    #endregion
}
