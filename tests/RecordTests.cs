using System;
using UnityEngine;
using Xunit;

public class RecordTests : GameTest
{
    [Fact]
    public void PlayerDataCountsFailsWinsTrialsAndRewards()
    {
        PlayerData data = PlayerData.Instace;
        data.AddFailCount();
        data.AddFailCount();
        Assert.Equal(2, PlayerPrefs.GetInt("FailCount"));
        data.RefreshFailedCount();
        Assert.Equal(0, PlayerPrefs.GetInt("FailCount"));
        data.AddFaildCount();
        data.AddSuccessCount();
        data.DemoSuccess();
        Assert.Equal(new[] { 1, 1, 2 }, new[] { PlayerPrefs.GetInt("FailedCount"), PlayerPrefs.GetInt("SuccessCount"), PlayerPrefs.GetInt("UseCarCount") });

        // Each reward sends the event of the count it leaves.
        data.RewardSuccess();
        Assert.Equal(9, PlayerPrefs.GetInt("WatchCount"));
        Assert.Contains("event z68r8b", Printed());
        PlayerPrefs.SetInt("WatchCount", 1);
        data.RewardSuccess();
        Assert.Contains("event qj0f1v", Printed());
    }

    [Fact]
    public void PlayerPrefsToolsRecordDatesAndUnlockFromTheNewestLevel()
    {
        Assert.Equal(DateTime.MinValue, PlayerPrefsTools.LastRecoredResurgenceDate);
        PlayerPrefsTools.RecordResurgenceDateTime();
        Assert.Equal(DateTime.Today, PlayerPrefsTools.LastRecoredResurgenceDate);

        Assert.Equal(1, PlayerPrefsTools.MaxUnlockLevel);
        PlayerPrefsTools.CheckToUnlockNextLevel(1);
        Assert.Equal(2, PlayerPrefsTools.MaxUnlockLevel);
        PlayerPrefsTools.CheckToUnlockNextLevel(1);
        Assert.Equal(2, PlayerPrefsTools.MaxUnlockLevel);
        PlayerPrefsTools.CheckToUnlockNextLevel(2);
        Assert.Equal(3, PlayerPrefsTools.MaxUnlockLevel);
    }

    [Fact]
    public void GameManagerFormatsRecordsAsMinutesAndSeconds()
    {
        PlayerPrefs.SetInt("LevelRecord3", 125);
        PlayerPrefs.SetInt("ToLevel", 3);
        Assert.Equal("02.05", GameManager.instance.curLevelRecordString);
        Assert.Equal("00.00", GameManager.instance.GetLevelRecordString(4));
        GameManager.instance.runTime = 61.7f;
        Assert.Equal("01.01", GameManager.instance.curTimeString);
    }

    [Fact]
    public void CurLevelIdFollowsTheChosenLevel()
    {
        Assert.Null(LorroFenUmengId.CurLevelId);
        PlayerPrefs.SetInt("ToLevel", 7);
        Assert.Equal("Level_7", LorroFenUmengId.CurLevelId);
        PlayerPrefs.SetInt("ToLevel", 25);
        Assert.Equal("Level_20", LorroFenUmengId.CurLevelId);
    }

    [Fact]
    public void AdManagerForwardsToTheSdk()
    {
        LorroFenAdManager ads = LorroFenAdManager.Instance;
        int rewarded = 0;
        ads.ShowInterstitial("gift", true, value => rewarded++);
        ads.PlayLorroFenVideo(4, "gift", value => rewarded += value, null);
        ads.FinishLevel("Level_1");
        ads.InPurchasing("coins001", "1400 Coins", "", 99);
        Assert.Equal(5, rewarded);
        Assert.True(ads.HaveVideo("gift") && ads.IncludeAd() && ads.CanShowSwich("kefu"));
        string printed = Printed();
        Assert.Contains("level finish Level_1", printed);
        Assert.Contains("purchase coins001 not paid", printed);

        // With no interstitial to show, its reward never comes.
        Environment.SetEnvironmentVariable("LORROFEN_NO_INTERSTITIAL", "1");
        ads.ShowInterstitial("gift", true, value => rewarded++);
        Assert.Equal(5, rewarded);
        ads.ShowExit();
        Assert.True(EngineHost.QuitRequested);
    }
}
