/*
 * Checks the splash scene and the main menu: first-run rewards, the menu's panels and buttons,
 * language choice through I2 Localization, one-time tracking events, Escape and exit behaviour
 * with and without the NoAds key, the About panel's external actions, and the daily reset when
 * PlayerData is first read on a new day. Most checks read PlayerPrefs keys or the printed log,
 * which Printed clears on each call, so later checks see only new lines.
 */
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashSavesGuideAndLoadsTheMenuAfterTwoSeconds()
    {
        EngineHost.Load(0);
        // At 1.9 s the splash is still loaded but has already saved Guide as 0; by 2.1 s the menu
        // is up.
        EngineHost.Wait(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(PlayerPrefs.HasKey("Guide"));
        Assert.Equal(0, PlayerPrefs.GetInt("Guide"));
        EngineHost.Wait(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void FirstRunGrantsCoinsAndCarsOnceAndOpensTheDrawPanel()
    {
        StartGame();
        // The first run grants 200 coins and car 0 only, and opens the draw panel.
        Assert.Equal(200, PlayerPrefs.GetInt("MyCoins"));
        Assert.Equal(new[] { 3, 0, 0 }, new[] { PlayerPrefs.GetInt("Car0"), PlayerPrefs.GetInt("Car1"), PlayerPrefs.GetInt("Car2") });
        Assert.Equal("200", Get<Text>("Garage/MyCoins").text);
        Assert.True(Active("DrawPanel"));
        Assert.Contains("event lqo04k", Printed());

        // A second visit with IsHaveDraw set keeps the coin count, prints no event and leaves the
        // panel closed.
        PlayerPrefs.SetInt("MyCoins", 50);
        PlayerPrefs.SetInt("IsHaveDraw", 1);
        EngineHost.Load(1);
        Assert.Equal(50, PlayerPrefs.GetInt("MyCoins"));
        Assert.DoesNotContain("lqo04k", Printed());
        Assert.False(Active("DrawPanel"));
    }

    [Fact]
    public void MainDialogButtons()
    {
        StartGame();
        Click("Menu/SettingBtn");
        Assert.True(Active("LanguageDialog"));
        Click("Garage/CloseBtn");
        Assert.False(Active("Garage"));
        Click("Menu/GarageBtn");
        Assert.True(Active("Garage"));

        Click("DrawPanel/CloseBtn");
        Click("Menu/DrawBtn");
        // Until IsHaveDraw is set, the draw button opens the panel and stays visible; after that,
        // a click hides it.
        Assert.True(Active("DrawPanel") && Active("Menu/DrawBtn"));
        PlayerPrefs.SetInt("IsHaveDraw", 1);
        Click("Menu/DrawBtn");
        Assert.False(Active("Menu/DrawBtn"));

        Click("Menu/QuitBtn");
        Assert.True(EngineHost.QuitRequested);
        Printed();
        // Back prints its event and returns to the splash, scene 0.
        Click("Menu/BackBtn");
        Assert.Contains("event bgtihr", Printed());
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void LanguageDialogSetsTheLanguageAndTheMenuSetsTheDefault()
    {
        StartGame();
        // Trim allows for surrounding whitespace in the default language name.
        Assert.Equal("English", LocalizationManager.CurrentLanguage.Trim());
        Click("Menu/SettingBtn");
        Click("LanguageDialog/Chinese");
        Assert.Equal("Chinese", LocalizationManager.CurrentLanguage);
        Click("LanguageDialog/English");
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
        Click("LanguageDialog/Indonesian");
        Assert.Equal("Indonesian", LocalizationManager.CurrentLanguage);
        Click("LanguageDialog/BackBtn");
        Assert.False(Active("LanguageDialog"));

        // Once the guide is done, the menu keeps the chosen language.
        PlayerPrefs.SetInt("Guide", 1);
        EngineHost.Load(1);
        // One step lets the reloaded menu's start code run before the check.
        EngineHost.Step();
        Assert.Equal("Indonesian", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void StartLevelTracksOnceShowsAnInterstitialAndLoadsTheLevelSelect()
    {
        StartGame();
        // StartGame prints this event; the first Start press then prints its own event, an
        // interstitial and the click sound before loading scene 4.
        Assert.Contains("event cfie6n", Printed());
        Click("Menu/StartBtn");
        string printed = Printed();
        Assert.Contains("event q70de6", printed);
        Assert.Contains("interstitial on pause", printed);
        Assert.Contains("sound: click from Camera", printed);
        Assert.Equal(4, Application.loadedLevel);

        EngineHost.Load(1);
        Click("Menu/StartBtn");
        printed = Printed();
        // On a second visit neither one-time event is printed again.
        Assert.DoesNotContain("cfie6n", printed);
        Assert.DoesNotContain("q70de6", printed);
    }

    [Fact]
    public void ExitNeedsTwoPressesWithinFiveSeconds()
    {
        StartGame();
        // The garage is closed so that Escape reaches the menu's own handler.
        Click("Garage/CloseBtn");
        EngineHost.PressKey(KeyCode.Escape);
        // 5.5 s is past the five-second window, so the next press only starts a new window.
        EngineHost.Wait(5.5f);
        EngineHost.PressKey(KeyCode.Escape);
        Assert.False(EngineHost.QuitRequested);
        EngineHost.Wait(2);
        EngineHost.PressKey(KeyCode.Escape);
        Assert.Contains("exit dialog", Printed());
        Assert.True(EngineHost.QuitRequested);

        // With NoAds set, two presses quit through Application.Quit without the dialog.
        PlayerPrefs.SetInt("NoAds", 1);
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.PressKey(KeyCode.Escape);
        string printed = Printed();
        Assert.Contains("Application.Quit", printed);
        Assert.DoesNotContain("exit dialog", printed);
    }

    [Fact]
    public void ExitButtonQuitsWithoutTheDialogWhenAdsAreRemoved()
    {
        StartGame();
        PlayerPrefs.SetInt("NoAds", 1);
        Click("Menu/ExitBtn");
        // The exit button also needs a second click before quit is requested.
        Assert.False(EngineHost.QuitRequested);
        Click("Menu/ExitBtn");
        Assert.True(EngineHost.QuitRequested);
        Assert.DoesNotContain("exit dialog", Printed());
    }

    [Fact]
    public void AboutUsButtonFollowsItsSwitch()
    {
        // Switching off kefu hides the About button; clearing the switch and reloading shows it
        // again.
        Environment.SetEnvironmentVariable("LORROFEN_SWITCHES_OFF", "kefu");
        StartGame();
        Assert.False(Active("Menu/AboutUsBtn"));
        Environment.SetEnvironmentVariable("LORROFEN_SWITCHES_OFF", null);
        EngineHost.Load(1);
        EngineHost.Step();
        Click("Menu/AboutUsBtn");
        Assert.True(Active("AboutPanel"));
    }

    [Fact]
    public void AboutPanelShowsTheVersionAndOpensItsPages()
    {
        StartGame();
        Click("Menu/AboutUsBtn");
        EngineHost.Step();
        Assert.Equal(Application.version, Get<Text>("AboutPanel/Version").text);
        // Clears earlier output so only the four button actions are checked.
        Printed();
        Click("AboutPanel/OfficialBtn");
        Click("AboutPanel/QQBtn");
        Click("AboutPanel/PhoneBtn");
        Click("AboutPanel/EmailBtn");
        string printed = Printed();
        Assert.Contains("OpenURL http://jump.example/WeChat/", printed);
        Assert.Contains("QQ page 10000000", printed);
        Assert.Contains("OpenURL tel:000000000000", printed);
        Assert.Contains("email page", printed);
        Click("AboutPanel/BackBtn");
        Assert.False(Active("AboutPanel"));
    }

    /// <summary>
    /// Keys the daily reset must bring back to 0.
    /// </summary>
    static readonly string[] DailyFlags = { "IsHaveCount", "IsHaveDraw", "cfie6n", "q70de6", "lqo04k", "mmb0r1", "81h4y7", "kfm9qy",
        "okfu1d", "6fwmrs", "gvhvi8", "pczky7", "xbvvc5", "jjkq9k", "lwcyi2", "k4cwec", "d4pcdk", "d5vffp", "dy6liu", "7awcho",
        "vitstc", "63xwe3", "2fsci3", "6krk7b", "7zu5vo", "7yblw9" };

    [Fact]
    public void NewDayResetsTheDailyCountsAndRevives()
    {
        // Stores yesterday's date parts so the next read of PlayerData sees a new day.
        DateTime yesterday = DateTime.Today.AddDays(-1);
        PlayerPrefs.SetInt("LastGoIntoGameYear", yesterday.Year);
        PlayerPrefs.SetInt("LastGoIntoGameMonth", yesterday.Month);
        PlayerPrefs.SetInt("LastGoIntoGameDay", yesterday.Day);
        foreach (string key in DailyFlags) PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetInt("WatchCount", 2);
        PlayerPrefs.SetInt("UseCarCount", 0);
        PlayerPrefs.SetInt("RemainingResurgenceTimes", 0);
        // No scene is loaded, so the changes checked below are expected from reading
        // PlayerData.Instace.
        PlayerData data = PlayerData.Instace;
        // A new day restores WatchCount to 10, UseCarCount to 3 and revives to 3.
        Assert.Equal(10, PlayerPrefs.GetInt("WatchCount"));
        Assert.Equal(3, PlayerPrefs.GetInt("UseCarCount"));
        foreach (string key in DailyFlags) Assert.True(PlayerPrefs.GetInt(key) == 0, key);
        Assert.Equal(3, PlayerPrefs.GetInt("RemainingResurgenceTimes"));
        Assert.True(data.CanResurgence);
        Assert.Equal(DateTime.Today, PlayerPrefsTools.LastRecoredGoIntoGameDate);
    }

    [Fact]
    public void SameDayKeepsTheDailyCounts()
    {
        // Recording today first means StartGame sees the same day and leaves UseCarCount at 1 with
        // no revives left.
        PlayerPrefsTools.RecordGoIntoTime();
        PlayerPrefs.SetInt("UseCarCount", 1);
        PlayerPrefs.SetInt("RemainingResurgenceTimes", 0);
        StartGame();
        Assert.Equal(1, PlayerPrefs.GetInt("UseCarCount"));
        Assert.False(PlayerData.Instace.CanResurgence);
    }
}
