using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no scene, empty PlayerPrefs and the SDK stand-in's defaults, on the
/// example's scenes; what the game prints is kept, and a script exception fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        foreach (string setting in new[] { "LORROFEN_NO_VIDEO", "LORROFEN_NO_INTERSTITIAL", "LORROFEN_SWITCHES_OFF" })
            Environment.SetEnvironmentVariable(setting, null);
        EngineHost.Reset();
        LorroFenSdkManager.Instance.CurLorroFenSdk = new LorroFenSdk();
        AdNetworkControl.DefaultAdNetwork = AdNetworkControl.AdNetwork.Admob;
        Scenes.Register();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(EngineHost.Errors);
    }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static GameObject Find(string path) { return EngineHost.Find(path); }

    protected static bool Active(string path) { return Find(path).activeInHierarchy; }

    protected static T Get<T>(string path) { return Find(path).GetComponent<T>(); }

    protected static void Click(string path) { Assert.True(EngineHost.Click(path), "could not click " + path); }

    /// <summary>From the splash to the main menu, as the game starts.</summary>
    protected static void StartGame()
    {
        EngineHost.Load(0);
        EngineHost.Wait(2.1f);
        Assert.Equal(1, Application.loadedLevel);
    }

    /// <summary>From the menu through the level select and loading into level n's race.</summary>
    protected static void Race(int level)
    {
        StartGame();
        PlayerPrefs.SetInt("LevelCount", 20);
        Environment.SetEnvironmentVariable("LORROFEN_NO_VIDEO", "1");
        Click("Garage/StartGame");
        Click("Level" + level);
        Environment.SetEnvironmentVariable("LORROFEN_NO_VIDEO", null);
        EngineHost.Step();
        Assert.Equal(3, Application.loadedLevel);
    }
}
