/*
 * Drives races in the level scene through clicks, prefs and car moves, then checks the scene,
 * panels, PlayerPrefs counters, cameras and time scale each step leaves. A race starts through
 * Race or Begin, which runs one more frame; the car is then moved with Put, which runs two frames
 * so panels shown by the move have started. Finish puts the car on the Cube, which sits on the
 * level's finish point, and Fall drops it to the level's fall line. Many checks read PlayerPrefs,
 * so prefs written before a move decide which panel appears and which counts change.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest
{
    /// <summary>
    /// Car(0) is the car the helpers move by default.
    /// </summary>
    static Transform Car(int i = 0) { return Find("Cars/Car" + i).transform; }

    /// <summary>
    /// Each level's points sit under LevelPoints/Level_N, with N counting from 1.
    /// </summary>
    static Vector3 Point(int level, string name) { return Find("LevelPoints/Level_" + level + "/" + name).transform.position; }

    static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    // Puts the car somewhere and runs two frames (scripts of panels shown in the first one start).
    static void Put(Vector3 position, int car = 0)
    {
        Car(car).position = position;
        EngineHost.Step();
        EngineHost.Step();
    }

    static void Finish(int car = 0) { Put(Find("Cube").transform.position, car); }

    /// <summary>
    /// FallLines is zero-based while levels count from 1, so level 1 reads FallLines[0].
    /// </summary>
    static void Fall(int level = 1, int car = 0) { Put(new Vector3(0, Scenes.FallLines[level - 1], 0), car); }

    /// <summary>
    /// The extra frame lets the started race run once before the test acts.
    /// </summary>
    static void Begin(int level)
    {
        Race(level);
        EngineHost.Step();
    }

    [Fact]
    public void TheChosenCarStartsAtTheLevelsStartWithTheFinishControlsAndCameras()
    {
        StartGame();
        // Writing 3 under Car1, as the car video does for car 3, with levels open up to 20, lets
        // Right pick car 1 and Level2 be clicked; two frames after the video closes the race runs
        // in scene 3.
        PlayerPrefs.SetInt("Car1", 3);
        PlayerPrefs.SetInt("UseCarCount", 0);
        PlayerPrefs.SetInt("LevelCount", 20);
        Click("Garage/Right");
        Click("Garage/StartGame");
        Click("Level2");
        Click("VideoPanel/CloseBtn");
        EngineHost.Step();
        EngineHost.Step();
        Assert.Equal(3, Application.loadedLevel);
        Transform car = Car(1);
        Assert.True(car.gameObject.activeSelf);
        Assert.False(Car(0).gameObject.activeSelf);
        Assert.Equal(Point(2, "StartPoint"), car.position);
        Assert.Equal(Point(2, "FinishPoint"), Find("Cube").transform.position);
        // The gas and brake controls and all three follow cameras target the chosen car: cameras 1
        // and 3 use its first child, camera 2 its second.
        Assert.Same(car, Get<StopCheck>("ControlUI/Control_Gas").target);
        Assert.Same(car, Get<StopCheck>("ControlUI/Control_Brake").target);
        Assert.Same(car.GetChild(0), Get<CamSmoothFollow>("Camera").target);
        Assert.Same(car.GetChild(1), Get<CamSmoothFollow_2>("Camera").target);
        Assert.Same(car.GetChild(0), Get<CamSmoothFollow_3>("Camera").target);
        // PlayedLevel records the level as "2,", and the start zone sits 3 units above the start
        // point.
        Assert.Equal("2,", PlayerPrefs.GetString("PlayedLevel"));
        Assert.Equal(Point(2, "StartPoint") + new Vector3(0, 3, 0), Find("StartZone").transform.position);
    }

    [Fact]
    public void EachFollowCameraFollowsItsTargetAndTheButtonCyclesThem()
    {
        Begin(1);
        var follows = new Behaviour[] { Get<CamSmoothFollow>("Camera"), Get<CamSmoothFollow_2>("Camera"), Get<CamSmoothFollow_3>("Camera") };
        // Behind and above the follow point (0, 151, 0) or the look point (0, 151, 2) of the car at (0, 150, 0).
        var wanted = new[] { new Vector3(0, 155, -8), new Vector3(0, 152.5f, -2), new Vector3(0, 159, -14), new Vector3(0, 155, -8) };
        // Pass n expects only camera n % 3 enabled; wanted[3] repeats wanted[0] because after
        // three clicks the fourth pass has wrapped back to the first camera.
        for (int n = 0; n < 4; n++)
        {
            for (int i = 0; i < 3; i++) Assert.Equal(i == n % 3, follows[i].enabled);
            // Five seconds lets the smoothing settle within 0.1 of its target.
            EngineHost.Wait(5);
            Assert.True(Vector3.Distance(wanted[n], Find("Camera").transform.position) < 0.1f, "camera " + (n % 3 + 1));
            Click("ControlUI/CameraBtn");
        }
    }

    [Fact]
    public void EscapePausesWithTheBannerAndEscapeAgainContinues()
    {
        Begin(1);
        Printed();
        EngineHost.PressKey(KeyCode.Escape);
        Assert.True(Active("PausePanel"));
        Assert.Contains("LorroFenSdk: banner on pause", Printed());
        // Pause leaves a scale of 0.01, not 0; pressing Escape again restores 1.
        Assert.Equal(0.01f, Time.timeScale);
        EngineHost.PressKey(KeyCode.Escape);
        Assert.False(Active("PausePanel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FinishingTheNewestLevelUnlocksTheNextAndRecordsTheWin()
    {
        Begin(1);
        // LevelCount 1 makes level 1 the newest, so finishing it unlocks level 2; the 2.5 s wait
        // is stored as record 2 and flagged new, and FailCount is reset to 0.
        PlayerPrefs.SetInt("LevelCount", 1);
        PlayerPrefs.SetInt("FailCount", 1);
        EngineHost.Wait(2.5f);
        Printed();
        Finish();
        Assert.Equal(2, Pref("LevelCount"));
        Assert.Equal(1, Pref("SuccessCount"));
        Assert.Equal(2, Pref("LevelRecord1"));
        Assert.Equal(1, Pref("IsNewRecord"));
        Assert.Equal(0, Pref("FailCount"));
        // A win shows the video panel first; the success panel waits for it.
        Assert.True(Active("VideoPanel"));
        Assert.False(Active("SuccessPanel"));
        string printed = Printed();
        Assert.Contains("event 4wyqpp", printed);
        Assert.Contains("event xo62xp", printed);
    }

    [Fact]
    public void FallingEndsTheRaceOnceWithTheFailedPanelAndTheSliderShowsTheLifeLeft()
    {
        Begin(1);
        // With tempCrash at 5 the life slider reads 15.
        PlayerPrefs.SetInt("tempCrash", 5);
        EngineHost.Step();
        Assert.Equal(15f, Get<Slider>("ControlUI/LifeSlider").value);
        Fall();
        EngineHost.Wait(1);
        // One fall adds one to both FailedCount and FailCount; with FailCount at 1 no car video is
        // offered.
        Assert.Equal(1, Pref("FailedCount"));
        Assert.Equal(1, Pref("FailCount"));
        Assert.True(Active("FailedPanel"));
        Assert.False(Active("VideoPanelForCar"));
    }

    [Fact]
    public void AfterAWinTheVideoShowsSuccessNextGoesOnAndTheNextVideoSkipsALevel()
    {
        Begin(1);
        Finish();
        Printed();
        // Watching sets IsHaveWatch and moves on to the success panel.
        Click("VideoPanel/WatchBtn");
        Assert.Contains("video on main played", Printed());
        Assert.Equal(1, Pref("IsHaveWatch"));
        Assert.True(Active("SuccessPanel"));
        Assert.False(Active("VideoPanel"));
        // Next stays in scene 3 but sets ToLevel to 2 and puts the car on level 2's start.
        Click("SuccessPanel/NextBtn");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(2, Pref("ToLevel"));
        Assert.Equal(Point(2, "StartPoint"), Car().position);
        // With IsHaveWatch still set, the second win skips the video panel; NextVideoBtn plays a
        // video, sets ToLevel 3 and leaves the scale at 1.
        Finish();
        Assert.True(Active("SuccessPanel"));
        Assert.False(Active("VideoPanel"));
        Click("SuccessPanel/NextVideoBtn");
        Assert.Contains("video on main played", Printed());
        Assert.Equal(3, Pref("ToLevel"));
        Assert.Equal(Point(3, "StartPoint"), Car().position);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AfterAFallRetryReloadsAndTheCarVideoGivesCarThreeForATry()
    {
        Begin(1);
        // IsHaveWatch is 1 before the fall; Retry clears it to 0 and closes the failed panel.
        PlayerPrefs.SetInt("IsHaveWatch", 1);
        Fall();
        Printed();
        Click("FailedPanel/RetryBtn");
        Assert.Contains("event 4igabq", Printed());
        Assert.Equal(0, Pref("IsHaveWatch"));
        Assert.False(Active("FailedPanel"));
        // This second fall offers the car video; watching it writes Car3 = 3 and IsHaveCount = 1.
        Fall();
        Assert.True(Active("VideoPanelForCar"));
        Click("VideoPanelForCar/WatchBtn");
        Assert.Equal(3, Pref("Car3"));
        Assert.Equal(1, Pref("IsHaveCount"));
        // One frame later the race reloads in scene 3 with car 3 at level 1's start and car 0
        // hidden.
        EngineHost.Step();
        Assert.Equal(3, Application.loadedLevel);
        Assert.True(Active("Cars/Car3"));
        Assert.False(Active("Cars/Car0"));
        Assert.Equal(Point(1, "StartPoint"), Car(3).position);
        // Car 3 is for this try only: back in the menu it is gone.
        Click("ControlUI/PauseBtn");
        Click("PausePanel/ExitBtn");
        Assert.Equal(0, Pref("Car3"));
    }

    [Fact]
    public void ReviveByVideoPutsTheCarBackWithFullLifeAndOneReviveFewer()
    {
        Begin(1);
        // The revive button is interactable when the race starts.
        Assert.True(Get<Button>("FailedPanel/ResurgenceBtn").interactable);
        PlayerPrefs.SetInt("tempCrash", 5);
        Fall();
        Printed();
        // The gift video revives the car: the panel closes, the scale is 1, the car is back at the
        // start and 2 revives remain.
        Click("FailedPanel/ResurgenceBtn");
        Assert.Contains("video on gift played", Printed());
        Assert.False(Active("FailedPanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(Point(1, "StartPoint"), Car().position);
        Assert.Equal(2, Pref("RemainingResurgenceTimes"));
        EngineHost.Wait(0.2f);
        Assert.True(Active("Cars/Car0"));
        // Life reads a full 20 after the revive, though it read 15 with this tempCrash before it.
        Assert.Equal(20f, Get<Slider>("ControlUI/LifeSlider").value);
        // The revive does not reset FailCount, so the next fall makes it 2.
        Fall();
        Assert.Equal(2, Pref("FailCount"));
    }

    [Fact]
    public void TheFirstRaceShowsTheGasGuideUntilGasIsPressed()
    {
        Begin(1);
        Assert.True(Active("ControlUI/GasHint") && Active("ControlUI/GuidePlane"));
        // Pressing gas hides both guide objects and saves Guide 1, which keeps them hidden in the
        // next race.
        Click("ControlUI/Control_Gas");
        Assert.False(Active("ControlUI/GasHint") || Active("ControlUI/GuidePlane"));
        Assert.Equal(1, Pref("Guide"));
        Begin(1);
        Assert.False(Active("ControlUI/GasHint") || Active("ControlUI/GuidePlane"));
    }

    [Fact]
    public void PlayedLevelGainsALevelOnceEvenWhenItsDigitIsInAnother()
    {
        // The stored "12," already contains the digit 2, yet level 2 is still appended, and only
        // once over two races.
        PlayerPrefs.SetString("PlayedLevel", "12,");
        Race(2);
        Race(2);
        Assert.Equal("12,2,", PlayerPrefs.GetString("PlayedLevel"));
    }

    [Fact]
    public void AnOlderLevelUnlocksNothingAndOnlyAFasterTimeIsKept()
    {
        Begin(1);
        // A stored record of 1 beats the new time of about 2, so it stays and IsNewRecord is never
        // written; LevelCount stays 20 because level 1 is not the newest.
        PlayerPrefs.SetInt("LevelRecord1", 1);
        EngineHost.Wait(2.5f);
        Finish();
        Assert.Equal(20, Pref("LevelCount"));
        Assert.Equal(1, Pref("LevelRecord1"));
        Assert.False(PlayerPrefs.HasKey("IsNewRecord"));
        Click("VideoPanel/CloseBtn");
        Assert.True(Active("SuccessPanel"));
        Click("SuccessPanel/NextBtn");
        // On level 2 the stored 5 is slower, so the new 2 replaces it and is flagged new.
        PlayerPrefs.SetInt("LevelRecord2", 5);
        EngineHost.Wait(2.5f);
        Finish();
        Assert.Equal(2, Pref("LevelRecord2"));
        Assert.Equal(1, Pref("IsNewRecord"));
    }

    [Fact]
    public void ACrashEndsTheRaceAndAnEvenFailOffersTheCarVideoOnlyBeforeItsTry()
    {
        Begin(1);
        PlayerPrefs.SetInt("FailCount", 1);
        // tempCrash 20 ends the race within a second without any fall; FailCount goes from 1 to 2,
        // an even count, which offers the car video.
        PlayerPrefs.SetInt("tempCrash", 20);
        EngineHost.Wait(1);
        Assert.Equal(1, Pref("FailedCount"));
        Assert.Equal(2, Pref("FailCount"));
        Assert.True(Active("VideoPanelForCar"));
        // With IsHaveCount at 1 the car try is already used, so the next even fail shows only the
        // failed panel.
        PlayerPrefs.SetInt("tempCrash", 0);
        PlayerPrefs.SetInt("FailCount", 1);
        PlayerPrefs.SetInt("IsHaveCount", 1);
        Click("FailedPanel/RetryBtn");
        Fall();
        Assert.Equal(2, Pref("FailCount"));
        Assert.True(Active("FailedPanel"));
        Assert.False(Active("VideoPanelForCar"));
    }

    [Fact]
    public void NextAfterATrialCarWinFallsBackToAnOwnedCarWithAnInterstitialOnTheSecondWin()
    {
        Begin(1);
        // FailCount 1 makes this fall an even fail, so the car video grants car 3; SuccessCount 1
        // makes the trial win the second.
        PlayerPrefs.SetInt("FailCount", 1);
        PlayerPrefs.SetInt("SuccessCount", 1);
        Fall();
        Click("VideoPanelForCar/WatchBtn");
        EngineHost.Step();
        Finish(3);
        // Winning with the trial car takes car 3 back at once.
        Assert.Equal(0, Pref("Car3"));
        Click("VideoPanel/CloseBtn");
        Printed();
        Click("SuccessPanel/NextBtn");
        // Next after the second win shows an interstitial, resets SuccessCount to 0 and races
        // again with car 0.
        Assert.Contains("interstitial on pause", Printed());
        Assert.Equal(0, Pref("SuccessCount"));
        Assert.True(Active("Cars/Car0"));
        Assert.False(Active("Cars/Car3"));
    }

    [Fact]
    public void AfterAFallExitNowRetryCloseAndYesWorkAndTheRetryButtonShowsNoVideo()
    {
        Begin(1);
        // With LORROFEN_NO_VIDEO set, NowRetry is disabled and shows its NoVideo child instead of
        // its icon and label.
        Environment.SetEnvironmentVariable("LORROFEN_NO_VIDEO", "1");
        Fall();
        Button watch = Get<Button>("FailedPanel/NowRetryBtn");
        Assert.False(watch.interactable || Active("FailedPanel/NowRetryBtn/Icon") || Active("FailedPanel/NowRetryBtn/Label"));
        Assert.True(Active("FailedPanel/NowRetryBtn/NoVideo"));
        Printed();
        // Exit shows an interstitial, returns to scene 1 and restores scale 1.
        Click("FailedPanel/ExitBtn");
        Assert.Contains("interstitial on pause", Printed());
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);

        Begin(1);
        // This fall shows the car video panel first; closing it reveals the failed panel with its
        // video icon.
        Fall();
        Click("VideoPanelForCar/CloseBtn");
        Assert.False(Active("VideoPanelForCar"));
        Assert.True(Active("FailedPanel"));
        Assert.True(Active("FailedPanel/NowRetryBtn/Icon") && !Active("FailedPanel/NowRetryBtn/NoVideo"));
        Printed();
        // NowRetry plays a main video, sets IsHaveWatch and reloads the race in scene 3.
        Click("FailedPanel/NowRetryBtn");
        Assert.Contains("video on main played", Printed());
        Assert.Equal(1, Pref("IsHaveWatch"));
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(Active("FailedPanel"));
        Fall();
        // Yes on the failed panel returns to scene 1.
        Click("FailedPanel/YesBtn");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void WithoutVideoTheInterstitialRevivesUntilNoneAreLeftToday()
    {
        // The last game entry is dated today, with one revive left.
        PlayerPrefs.SetInt("LastGoIntoGameYear", DateTime.Now.Year);
        PlayerPrefs.SetInt("LastGoIntoGameMonth", DateTime.Now.Month);
        PlayerPrefs.SetInt("LastGoIntoGameDay", DateTime.Now.Day);
        PlayerPrefs.SetInt("RemainingResurgenceTimes", 1);
        Begin(1);
        Environment.SetEnvironmentVariable("LORROFEN_NO_VIDEO", "1");
        Fall();
        Printed();
        // Without a video the revive uses an interstitial on gift and spends the last revive.
        Click("FailedPanel/ResurgenceBtn");
        Assert.Contains("interstitial on gift", Printed());
        Assert.False(Active("FailedPanel"));
        Assert.Equal(0, Pref("RemainingResurgenceTimes"));
        EngineHost.Wait(0.2f);
        Fall();
        // With no revives left, the press prints nothing about gift and the failed panel stays
        // open.
        EngineHost.Click("FailedPanel/ResurgenceBtn");
        Assert.DoesNotContain("gift", Printed());
        Assert.True(Active("FailedPanel"));
        // After a retry the revive button is no longer interactable.
        Click("FailedPanel/RetryBtn");
        Assert.False(Get<Button>("FailedPanel/ResurgenceBtn").interactable);
    }
}
