/*
 * Exercises the garage shown in the main menu after StartGame: stepping through cars with Left and
 * Right, which car, panel and lock appear, buying with saved coins, trying a car by rewarded video
 * and its cool-down timer, confirming a car that then appears at the race start, and Escape
 * handling. Tests write PlayerPrefs keys such as MyCoins, CarN, UseCarCount, Caruse1 and
 * LastFreeGoldDay before clicking and read them back afterwards. Video availability is turned off
 * through the LORROFEN_NO_VIDEO environment variable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
    [Fact]
    public void BrowsingShowsEachCarItsPanelAndItsLock()
    {
        StartGame();
        // With no trials left, the lock comes from the car alone.
        PlayerPrefs.SetInt("UseCarCount", 0);
        // At the first car there is nowhere to go left.
        Assert.False(Active("Garage/Left"));
        Click("Garage/Right");
        Assert.True(Active("Garage/Cars/Car1") && Active("Garage/CarVehiclePanel1") && Active("Garage/Lock"));
        Assert.False(Active("Garage/Cars/Car0") || Active("Garage/CarVehiclePanel0"));
        // Car 1 is priced at 1000, and neither racing nor upgrading is allowed on an unowned car.
        Assert.Equal("1000", Get<Text>("Garage/CarSellMoney").text);
        Assert.False(Get<Button>("Garage/StartGame").interactable || Get<Button>("Garage/UpGrade").interactable);
        Click("Garage/Right");
        Click("Garage/Right");
        // Two more steps reach the last car, where Right hides; that car shows the tip pane
        // instead of the lock.
        Assert.False(Active("Garage/Right"));
        Assert.True(Active("Garage/NoUseTipPane"));
        Assert.False(Active("Garage/Lock"));
        Click("Garage/Left");
        Assert.False(Active("Garage/NoUseTipPane"));
        Click("Garage/Left");
        Click("Garage/Left");
        Assert.False(Active("Garage/Left"));
        Assert.True(Active("Garage/Cars/Car0") && Active("Garage/CarVehiclePanel0"));
        Assert.False(Active("Garage/CarVehiclePanel1") || Active("Garage/CarVehiclePanel2") || Active("Garage/CarVehiclePanel3"));
        Assert.True(Get<Button>("Garage/StartGame").interactable);
    }

    [Fact]
    public void BuyingTakesThePriceOrShowsTheTip()
    {
        StartGame();
        // Exactly car 1's price, so a successful purchase leaves 0.
        PlayerPrefs.SetInt("MyCoins", 1000);
        PlayerPrefs.SetInt("UseCarCount", 3);
        Click("Garage/Right");
        Click("Garage/BuyButton");
        // Car1 becomes 3, the same value the first run grants Car0.
        Assert.Equal(3, PlayerPrefs.GetInt("Car1"));
        Assert.Equal(0, PlayerPrefs.GetInt("MyCoins"));
        Assert.Equal("0", Get<Text>("Garage/MyCoins").text);
        // The bought car stays unlocked while trials are left; the next, unowned one offers a trial.
        EngineHost.Step();
        Assert.True(Get<Button>("Garage/StartGame").interactable);
        Assert.False(Active("Garage/Lock") || Active("Garage/UseButton"));

        Click("Garage/Right");
        Assert.True(Active("Garage/Lock") && Active("Garage/UseButton"));
        Assert.False(Get<Button>("Garage/StartGame").interactable);
        // With no coins left, buying car 2 leaves its key at 0, shows the tip panel and disables
        // Buy for about a second.
        Click("Garage/BuyButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Car2"));
        Assert.True(Active("TiShiPanel"));
        Assert.False(Get<Button>("Garage/BuyButton").interactable);
        EngineHost.Wait(1);
        Assert.True(Get<Button>("Garage/BuyButton").interactable);
    }

    [Fact]
    public void TryingACarByVideoCountsItAndStartsTheCoolDown()
    {
        StartGame();
        Click("Garage/Right");
        Click("Garage/UseButton");
        Assert.Contains("video on main played", Printed());
        // Trying car 1 lowers the trial count to 2 and marks the car in Caruse1.
        Assert.Equal(2, PlayerPrefs.GetInt("UseCarCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("Caruse1"));
        // The cool-down start is stored as the current timestamp; up to two seconds of slack allow
        // for the clock ticking during the test.
        Assert.InRange(CarMananger.GetTimeNowTimeStamp() - PlayerPrefs.GetInt("LastFreeGoldDay"), 0, 2);
        Assert.True(Active("Garage/Cars/Car0"));

        // The menu was reloaded: while the cool-down runs, Use is off and the timer counts down.
        Click("Garage/Right");
        EngineHost.Wait(1.1f);
        var use = Get<Button>("Garage/UseButton");
        Assert.False(use.interactable);
        Assert.True(Active("Garage/UseButton/Cooling"));
        PlayerPrefs.SetInt("LastFreeGoldDay", CarMananger.GetTimeNowTimeStamp() - 200);
        EngineHost.Wait(1);
        // Set 200 seconds back, then one second waited, gives 300 - 200 - 1 = 99 seconds left,
        // shown as 00:01:39, or 00:01:38 if a tick lands in between.
        Assert.Contains(Get<Text>("Garage/UseButton/Cooling/ADtimer").text, new[] { "00:01:39", "00:01:38" });
        // Once 300 seconds have passed the cool-down is over and Use turns back on.
        PlayerPrefs.SetInt("LastFreeGoldDay", CarMananger.GetTimeNowTimeStamp() - 300);
        EngineHost.Step();
        Assert.True(use.interactable);
        Assert.True(Active("Garage/UseButton/VideoReady"));
    }

    [Fact]
    public void UseIsOffWithNoVideo()
    {
        // Set before StartGame so the garage sees no video from the start.
        Environment.SetEnvironmentVariable("LORROFEN_NO_VIDEO", "1");
        StartGame();
        Click("Garage/Right");
        Assert.False(Get<Button>("Garage/UseButton").interactable);
        Assert.True(Active("Garage/UseButton/NoVideo"));
        Assert.False(Active("Garage/UseButton/VideoReady"));
    }

    [Fact]
    public void ConfirmSavesTheCarAndReloadsTheMenu()
    {
        StartGame();
        PlayerPrefs.SetInt("Car1", 3);
        Click("Garage/Right");
        Printed();
        Click("Garage/OkButton");
        Assert.Equal(1, PlayerPrefs.GetInt("MyCar"));
        // The confirmation also prints this tracking event.
        Assert.Contains("event 3eazfl", Printed());
        // The menu reopens the garage at the confirmed car, and that car races.
        Assert.True(Active("Garage/Cars/Car1") && Active("Garage/CarVehiclePanel1") && Active("Garage/Left"));
        Assert.False(Active("Garage/Cars/Car0") || Active("Garage/CarVehiclePanel0"));
        // Without a video, the level select goes straight to the race.
        Environment.SetEnvironmentVariable("LORROFEN_NO_VIDEO", "1");
        Click("Garage/StartGame");
        Click("Level1");
        EngineHost.Step();
        Assert.Equal(3, Application.loadedLevel);
        Assert.True(Active("Cars/Car1"));
        Assert.False(Active("Cars/Car0"));
        // The confirmed car is the one placed on level 1's start point.
        Assert.Equal(Find("LevelPoints/Level_1/StartPoint").transform.position, Find("Cars/Car1").transform.position);
    }

    [Fact]
    public void EscapeInTheGarageExits()
    {
        StartGame();
        // With NoAds set, one Escape in the garage requests quit without the exit dialog; with it
        // cleared, an interstitial and the dialog are printed.
        PlayerPrefs.SetInt("NoAds", 1);
        EngineHost.PressKey(KeyCode.Escape);
        Assert.True(EngineHost.QuitRequested);
        Assert.DoesNotContain("exit dialog", Printed());

        PlayerPrefs.SetInt("NoAds", 0);
        EngineHost.PressKey(KeyCode.Escape);
        string printed = Printed();
        Assert.Contains("interstitial on exit", printed);
        Assert.Contains("exit dialog", printed);
    }
}
