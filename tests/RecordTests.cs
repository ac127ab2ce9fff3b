/*
 * Calls the PlayerData, PlayerPrefsTools, GameManager, LorroFenUmengId and LorroFenAdManager
 * members directly, without clicks, and checks the PlayerPrefs keys, strings and SDK lines they
 * leave. The counters in these tests start at 0, as FailCount reaching 2 after two adds shows, and
 * MaxUnlockLevel starts at 1.
 */
using System;
using UnityEngine;
using Xunit;

public class RecordTests : GameTest
{
    [Fact]
    public void PlayerDataCountsFailsWinsTrialsAndRewards()
    {
        PlayerData data = PlayerData.Instace;
        // RefreshFailedCount zeroes FailCount, while AddFaildCount writes the separate FailedCount
        // key.
        data.AddFailCount();
        data.AddFailCount();
        Assert.Equal(2, PlayerPrefs.GetInt("FailCount"));
        data.RefreshFailedCount();
        Assert.Equal(0, PlayerPrefs.GetInt("FailCount"));
        data.AddFaildCount();
        data.AddSuccessCount();
        // DemoSuccess raises UseCarCount to 2 in one call.
        data.DemoSuccess();
        Assert.Equal(new[] { 1, 1, 2 }, new[] { PlayerPrefs.GetInt("FailedCount"), PlayerPrefs.GetInt("SuccessCount"), PlayerPrefs.GetInt("UseCarCount") });

        // Each reward sends the event of the count it leaves.
        string[] events = { "z68r8b", "dwq8tl", "drtgsp", "o6wz1m", "dp0tsl", "9sj5aa", "5tne5l", "a9tx4q", "a5l5xd", "qj0f1v" };
        Printed();
        // Ten rewards run in a row, each printing exactly one event line; after the tenth,
        // WatchCount reads 0.
        foreach (string id in events)
        {
            data.RewardSuccess();
            Assert.Equal("LorroFenSdk: event " + id, Printed().Trim());
        }
        Assert.Equal(0, PlayerPrefs.GetInt("WatchCount"));

        // A sign-in the day after the last one goes on with the streak; after a gap it starts at 1.
        PlayerPrefs.SetInt("SignedNum", 4);
        foreach (int daysAgo in new[] { 1, 3 })
        {
            // First pass: the streak is 4 and the last sign-in was yesterday, so signing makes 5;
            // the second pass checks that 5, then a three-day gap resets it to 1.
            Assert.Equal(daysAgo == 1 ? 4 : 5, PlayerPrefs.GetInt("SignedNum"));
            DateTime signed = DateTime.Today.AddDays(-daysAgo);
            PlayerPrefs.SetInt(PlayerPrefsNames.LastSignedYear, signed.Year);
            PlayerPrefs.SetInt(PlayerPrefsNames.LastSignedMonth, signed.Month);
            PlayerPrefs.SetInt(PlayerPrefsNames.LastSignedDay, signed.Day);
            data.TotalSignedSucess();
        }
        Assert.Equal(1, PlayerPrefs.GetInt("SignedNum"));
    }

    [Fact]
    public void PlayerPrefsToolsRecordDatesAndUnlockFromTheNewestLevel()
    {
        // With no resurgence recorded the date reads DateTime.MinValue; recording stores today
        // with no time of day.
        Assert.Equal(DateTime.MinValue, PlayerPrefsTools.LastRecoredResurgenceDate);
        PlayerPrefsTools.RecordResurgenceDateTime();
        Assert.Equal(DateTime.Today, PlayerPrefsTools.LastRecoredResurgenceDate);

        Assert.Equal(1, PlayerPrefsTools.MaxUnlockLevel);
        // Unlocking from level 1 opens level 2, repeating it changes nothing, and unlocking from
        // level 5 makes 6 the newest.
        PlayerPrefsTools.CheckToUnlockNextLevel(1);
        Assert.Equal(2, PlayerPrefsTools.MaxUnlockLevel);
        PlayerPrefsTools.CheckToUnlockNextLevel(1);
        Assert.Equal(2, PlayerPrefsTools.MaxUnlockLevel);
        PlayerPrefsTools.CheckToUnlockNextLevel(5);
        Assert.Equal(6, PlayerPrefsTools.MaxUnlockLevel);
    }

    [Fact]
    public void GameManagerFormatsRecordsAsMinutesAndSeconds()
    {
        PlayerPrefs.SetInt("LevelRecord3", 725);
        PlayerPrefs.SetInt("ToLevel", 3);
        // 725 s formats as 12 minutes and 05 seconds, "12.05"; a level with no record gives
        // "00.00".
        Assert.Equal("12.05", GameManager.instance.curLevelRecordString);
        Assert.Equal("00.00", GameManager.instance.GetLevelRecordString(4));
        // 3601.7 s gives 60 whole minutes and 1 second, with the fraction dropped: "60.01".
        GameManager.instance.runTime = 3601.7f;
        Assert.Equal("60.01", GameManager.instance.curTimeString);
    }

    [Fact]
    public void CurLevelIdFollowsTheChosenLevel()
    {
        // Before ToLevel is set the id is null; levels above 20 clamp to Level_20.
        Assert.Null(LorroFenUmengId.CurLevelId);
        for (int level = 1; level <= 20; level++)
        {
            PlayerPrefs.SetInt("ToLevel", level);
            Assert.Equal("Level_" + level, LorroFenUmengId.CurLevelId);
        }
        PlayerPrefs.SetInt("ToLevel", 25);
        Assert.Equal("Level_20", LorroFenUmengId.CurLevelId);
    }

    [Fact]
    public void AdManagerForwardsToTheSdk()
    {
        LorroFenAdManager ads = LorroFenAdManager.Instance;
        int rewarded = 0;
        // The interstitial callback adds 1 and the video callback adds its value 4, so rewarded
        // reaches 5.
        ads.ShowInterstitial("gift", true, value => rewarded++);
        ads.PlayLorroFenVideo(4, "gift", value => rewarded += value, null);
        ads.StartLevel("Level_1");
        ads.FailLevel("Level_1");
        ads.FinishLevel("Level_1");
        ads.InPurchasing("coins001", "1400 Coins", "", 99);
        ads.ShowBanner(LorroFenSdk.TOP, "pause");
        ads.HideBanner();
        ads.GoToMarket();
        ads.Redeem("CODE");
        Assert.Equal(5, rewarded);
        // The SDK as set up answers true to each of these queries.
        Assert.True(ads.HaveVideo("gift") && ads.IncludeAd() && ads.CanShowSwich("kefu") && ads.IsShowAdTip() && ads.SkipQQ("1"));
        string printed = Printed();
        foreach (string line in new[] { "level start Level_1", "level fail Level_1", "level finish Level_1", "purchase coins001 not paid",
            "banner on pause", "banner hidden", "store page", "redemption code CODE" })
            Assert.Contains("LorroFenSdk: " + line, printed);

        // With no interstitial to show, its reward never comes.
        Environment.SetEnvironmentVariable("LORROFEN_NO_INTERSTITIAL", "1");
        ads.ShowInterstitial("gift", true, value => rewarded++);
        Assert.Equal(5, rewarded);
        // ShowExit(true) asks the host to quit.
        ads.ShowExit(true);
        Assert.True(EngineHost.QuitRequested);
    }
}
