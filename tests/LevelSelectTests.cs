/*
 * Covers the screens reached from the main menu for choosing a level: lock labels and sprites
 * driven by LevelCount and the PlayedLevel list, the loading panel whose bar runs until the next
 * scene, the LevelMenu.IntParseFast helper, Escape handling, a per-level tracking event with an
 * optional video offer, and the rating and exit buttons. Switches and video availability are set
 * through LORROFEN_ environment variables before a scene loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : GameTest
{
    [Fact]
    public void LevelMenuButtonsLockAndRunTheLoadingBar()
    {
        StartGame();
        // Three levels open and level 2 listed as played, so 2 shows "entered", 3 shows "level"
        // and 4 is locked.
        PlayerPrefs.SetInt("LevelCount", 3);
        PlayerPrefs.SetString("PlayedLevel", "2,");
        Click("Menu/LevelsBtn");
        Assert.Equal("X", Get<Text>("LevelsPanel/Level_4/Text").text);
        Assert.Equal("locked", Get<Image>("LevelsPanel/Level_4").sprite.name);
        Assert.False(EngineHost.Click("LevelsPanel/Level_4"));
        Assert.Equal("entered", Get<Image>("LevelsPanel/Level_2").sprite.name);
        Assert.Equal("level", Get<Image>("LevelsPanel/Level_3").sprite.name);
        Assert.Equal("3", Get<Text>("LevelsPanel/Level_3/Text").text);

        Click("LevelsPanel/Level_3");
        Assert.True(Active("LoadingPanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("ToLevel"));
        Assert.Contains("sound: click from Camera", Printed());
        string bar = null;
        // The label is read before each step, so bar holds the last text shown before the scene
        // changed; the loop gives up after 600 frames.
        for (int frame = 0; frame < 600 && Application.loadedLevel == 1; frame++)
        {
            bar = Get<Text>("LoadingPanel/Slider/Text").text;
            EngineHost.Step();
        }
        Assert.Equal(4, Application.loadedLevel);
        // The bar text puts the percent sign first and ends in the nineties.
        Assert.StartsWith("% 9", bar);
    }

    [Fact]
    public void LevelCountZeroStillOpensLevelOneAndLabelsParse()
    {
        StartGame();
        PlayerPrefs.SetInt("LevelCount", 0);
        Click("Menu/LevelsBtn");
        // Opening the panel raises a LevelCount of 0 to 1, so level one is never locked.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelCount"));
        Assert.Equal("1", Get<Text>("LevelsPanel/Level_1/Text").text);
        Assert.Equal("X", Get<Text>("LevelsPanel/Level_2/Text").text);
        Assert.Equal(37, LevelMenu.IntParseFast("37"));
        // An empty string parses to 0.
        Assert.Equal(0, LevelMenu.IntParseFast(""));
    }

    [Fact]
    public void EscapeInTheLevelMenuReturnsToTheMenu()
    {
        StartGame();
        // The garage is closed first; with it open, Escape requests quit, as GarageTests checks.
        Click("Garage/CloseBtn");
        Click("Menu/LevelsBtn");
        EngineHost.PressKey(KeyCode.Escape);
        Assert.False(EngineHost.QuitRequested);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Active("LevelsPanel"));
    }

    [Fact]
    public void GoToLevelTracksOnceAndOffersTheVideo()
    {
        StartGame();
        Click("Menu/StartBtn");
        Assert.True(Active("Guide"));
        // The first pick of a level prints its event and offers the video panel, hiding the guide.
        Click("LevelPanel/Level2");
        Assert.Contains("event l_2", Printed());
        Assert.True(Active("VideoPanel"));
        Assert.False(Active("Guide"));
        // Watching sets IsHaveWatch, stores the chosen level and moves to scene 2.
        Click("VideoPanel/WatchBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("IsHaveWatch"));
        Assert.Equal(2, PlayerPrefs.GetInt("ToLevel"));
        Assert.Equal(2, Application.loadedLevel);

        PlayerPrefs.SetInt("IsHaveWatch", 0);
        EngineHost.Load(4);
        Click("LevelPanel/Level2");
        // A second pick of the same level prints no event again.
        Assert.DoesNotContain("l_2", Printed());
        // Closing the offer also moves on to scene 2, without setting the watch flag.
        Click("VideoPanel/CloseBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("IsHaveWatch"));
        Assert.Equal(2, Application.loadedLevel);

        // With no video, no panel appears and the pick goes straight to scene 2 with ToLevel set.
        Environment.SetEnvironmentVariable("LORROFEN_NO_VIDEO", "1");
        EngineHost.Load(4);
        Click("LevelPanel/Level5");
        Assert.Contains("event l_5", Printed());
        Assert.Equal(5, PlayerPrefs.GetInt("ToLevel"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void LevelMenuSystemButtons()
    {
        StartGame();
        Click("Menu/StartBtn");
        Assert.True(Active("FiveStarWind"));
        Printed();
        // The first rating click prints its event and hides the button; after Back and another
        // click only the rating page is printed.
        Click("PraiseBtn");
        Assert.Contains("event MARKET_EVALUATE", Printed());
        Assert.False(Active("PraiseBtn"));
        Click("BackBtn");
        Assert.True(Active("PraiseBtn"));
        Click("ClosePraiseBtn");
        Assert.False(Active("PraiseBtn"));
        Click("BackBtn");
        Click("PraiseBtn");
        string printed = Printed();
        Assert.Contains("rating page", printed);
        Assert.DoesNotContain("MARKET_EVALUATE", printed);

        // With showMarket switched off, the rating window stays hidden.
        Environment.SetEnvironmentVariable("LORROFEN_SWITCHES_OFF", "showMarket");
        EngineHost.Load(4);
        Assert.False(Active("FiveStarWind"));
        EngineHost.PressKey(KeyCode.Escape);
        // Presses 5.5 s apart do not quit; a third press soon after the second shows the exit
        // dialog.
        EngineHost.Wait(5.5f);
        EngineHost.PressKey(KeyCode.Escape);
        Assert.False(EngineHost.QuitRequested);
        EngineHost.PressKey(KeyCode.Escape);
        Assert.Contains("exit dialog", Printed());

        // With NoAds set, two quick presses quit directly, without the dialog.
        PlayerPrefs.SetInt("NoAds", 1);
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.PressKey(KeyCode.Escape);
        printed = Printed();
        Assert.Contains("Application.Quit", printed);
        Assert.DoesNotContain("exit dialog", printed);
    }

    [Fact]
    public void LoadingSceneTracksAndLoadsTheRace()
    {
        StartGame();
        // The loading scene reads ToLevel and reaches the race in one step, printing its tracking
        // event.
        PlayerPrefs.SetInt("ToLevel", 1);
        EngineHost.Load(2);
        EngineHost.Step();
        Assert.Contains("event 151ftz", Printed());
        Assert.Equal(3, Application.loadedLevel);
    }
}
