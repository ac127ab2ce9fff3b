/*
 * Drives the coin-collecting scene "NewWorld" through EngineHost and checks the countdown and coin
 * count drawn as GUI boxes, the win and lose messages, the saved "Level" progress and the level
 * menu locks, plus coin spin and removal, the pointer arrows, the cameras and mouse-look clamping.
 * Collect teleports the player onto a coin and steps one frame, and BannerUp reads the printed log
 * to tell whether a banner is currently up. Each test sets any starting level in PlayerPrefs
 * before loading the scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoinGameTests : GameTest
{
    /// <summary>
    /// Exact GUI entry for the time readout, without the seconds; tests append the expected number,
    /// e.g. TimeBox + "20" on level 1's first frame.
    /// </summary>
    const string TimeBox = "Box (450, 600, 216, 58) Time: ";

    static GameObject[] Coins() { return GameObject.FindGameObjectsWithTag("Coin"); }

    /// <summary>
    /// The player is not moved back afterwards, so successive calls carry it from coin to coin.
    /// </summary>
    static void Collect(GameObject coin)
    {
        Find("Player").transform.position = coin.transform.position;
        EngineHost.Step();
    }

    /// <summary>
    /// LastIndexOf gives -1 when a line is absent, so no "shown" line means false, and a "shown"
    /// line with no later "hidden" line means true.
    /// </summary>
    static bool BannerUp(string log)
    {
        return log.LastIndexOf("banner YOUR_BANNER_ID shown") > log.LastIndexOf("banner YOUR_BANNER_ID hidden");
    }

    /// <summary>
    /// The 0.01 distance tolerance absorbs float error from rotations and normalised directions.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
    }

    [Fact]
    public void CollectingEveryCoinInTimeWinsAndOpensTheNextLevel()
    {
        EngineHost.Load("NewWorld");
        EngineHost.Step();
        GameObject[] coins = Coins();
        Assert.Equal(new[] { TimeBox + "20", "Box (700, 600, 144, 58) Coin:2" }, EngineHost.Gui);
        // Eight seconds after load the box is pinned at 18, not 12.
        EngineHost.Wait(8);
        Assert.Equal(TimeBox + "18", EngineHost.Gui[0]);
        foreach (var coin in coins) Collect(coin);
        // Short wait so the win handling runs before the HUD and end message are checked.
        EngineHost.Wait(0.4f);
        Assert.False(Active("Hud"));
        Assert.Equal("Excellent!", Get<Text>("EndMessage/Text").text);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        // At 3.2 s after the last coin the message is still up; by 3.6 s it is gone and level 2 is
        // running, with 40 seconds and 4 coins.
        EngineHost.Wait(2.8f);
        Assert.True(Active("EndMessage"));
        EngineHost.Wait(0.4f);
        Assert.False(Active("EndMessage"));
        Assert.Equal(new[] { TimeBox + "40", "Box (700, 600, 144, 58) Coin:4" }, EngineHost.Gui);
        Click("Hud/MenuBtn");
        Assert.Equal("2", Get<Text>("Menu/Level2/Text").text);
        Assert.Equal("X", Get<Text>("Menu/Level3/Text").text);
    }

    [Fact]
    public void CoinsSpinAndGoWhenEnteredWhileThePointersFollow()
    {
        PlayerPrefs.SetInt("Level", 3);
        EngineHost.Load("NewWorld");
        EngineHost.Wait(6.2f);
        GameObject[] coins = Coins();
        GameObject first = coins[0];
        // Adding 360 before the modulo handles wrap-around: a yaw going from 340 to 30 gives (30 -
        // 340 + 360) % 360 = 50, the degrees expected per second.
        float spin = first.transform.rotation.eulerAngles.y;
        // With the player offset by (3, 0, 10), the arrow should face back along (-3, 0, -10),
        // normalised below.
        Find("Player").transform.position = first.transform.position + new Vector3(3, 0, 10);
        EngineHost.Wait(1);
        Assert.InRange((first.transform.rotation.eulerAngles.y - spin + 360) % 360, 49.5f, 50.5f);
        EngineHost.Wait(1);
        Near(new Vector3(-3, 0, -10) / new Vector3(-3, 0, -10).magnitude, Find("Player/Arrow").transform.forward);

        Find("Player").transform.position = new Vector3(0, 0, 200);
        EngineHost.Step();
        Near(new Vector3(200, 0, 400), Find("Target").transform.position);

        // Discards earlier output so the next check sees only the collection.
        Printed();
        Collect(first);
        Assert.Contains("sound: coin from Coin(Clone)", Printed());
        EngineHost.Wait(0.2f);
        // UnityEngine.Object converts to false once destroyed, so the coin lingers at 0.2 s and is
        // gone by 0.4 s.
        Assert.True(first);
        EngineHost.Wait(0.2f);
        Assert.False(first);
        foreach (var coin in coins.Skip(1)) Collect(coin);
        EngineHost.Wait(0.4f);
        // With every coin taken, the arrow ends parked at (0, -3000, 0).
        Near(new Vector3(0, -3000, 0), Find("Player/Arrow").transform.position);
    }

    [Fact]
    public void LevelButtonsAboveTheSavedLevelAreLockedAndOneLoadsItsLevel()
    {
        EngineHost.Load("NewWorld");
        Click("Hud/MenuBtn");
        Assert.Equal("1", Get<Text>("Menu/Level1/Text").text);
        Assert.Equal("X", Get<Text>("Menu/Level2/Text").text);
        Assert.Equal(Color.red, Get<Image>("Menu/Level2").color);
        Assert.False(EngineHost.Click("Menu/Level2"));
        // The reference is kept so that, after the click, its false value shows the menu object
        // was destroyed.
        GameObject menu = Find("Menu");
        Click("Menu/Level1");
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.False(menu);
        Assert.Equal(5, Application.loadedLevel);

        // Replaying a lower level keeps the higher ones open.
        PlayerPrefs.SetInt("Level", 3);
        EngineHost.Load("NewWorld");
        Click("Hud/MenuBtn");
        Click("Menu/Level1");
        Click("Hud/MenuBtn");
        // The saved value drops to 1 while the reopened menu still labels Level3 as "3"; the test
        // requires both.
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal("3", Get<Text>("Menu/Level3/Text").text);
    }

    [Fact]
    public void CamerasFlyTheWaypointsTurnWithTheMouseAndOrbitThePlayer()
    {
        PlayerPrefs.SetInt("Level", 4);
        EngineHost.Load("NewWorld");
        Find("Player").transform.position = new Vector3(10, 0, 0);
        EngineHost.SetAxis("Mouse X", 1);
        EngineHost.SetAxis("Mouse Y", 1);
        // The forward vector checked next follows from those angles: x = sin 30 · cos 30 ≈ 0.433,
        // y = sin 30 = 0.5, z = cos 30 · cos 30 = 0.75.
        EngineHost.Wait(2 * EngineHost.FrameTime);
        // Yaw 30 and pitch 30 up.
        Near(new Vector3(0.4330127f, 0.5f, 0.75f), Find("Camera").transform.forward);
        // Completes three seconds in all before checking the orbit point.
        EngineHost.Wait(3 - 2 * EngineHost.FrameTime);
        Near(new Vector3(4, 2, 0), Find("Player/Orbit").transform.position);

        Transform fly = Find("FlyCam").transform;
        var passed = new List<string>();
        // Runs at most 2100 frames, stopping once six names are seen; a name is only recorded when
        // it differs from the last one, so hovering near a point counts once.
        for (int frame = 0; frame < 70 * 30 && passed.Count < 6; frame++)
        {
            EngineHost.Step();
            // GetComponentsInChildren includes the parent's own transform, which is why
            // "Waypoints" opens and closes the expected route.
            foreach (Transform point in Find("Waypoints").GetComponentsInChildren<Transform>())
                if (Vector3.Distance(point.position, fly.position) < 10 && passed.LastOrDefault() != point.name)
                    passed.Add(point.name);
        }
        Assert.Equal(new[] { "Waypoints", "Waypoint0", "Waypoint1", "Waypoint2", "Waypoint3", "Waypoints" }, passed);
    }

    [Fact]
    public void TimeRunningOutLosesEvenWhenTheLastCoinsComeAfter()
    {
        EngineHost.Load(0);
        EngineHost.Load("NewWorld");
        // Well past the 20-second limit, so the level has already been lost.
        EngineHost.Wait(26.4f);
        Assert.Equal("You Lose!", Get<Text>("EndMessage/Text").text);
        Assert.False(Active("Hud"));
        foreach (var coin in Coins()) Collect(coin);
        EngineHost.Wait(0.4f);
        Assert.Empty(Coins());
        Assert.Equal("You Lose!", Get<Text>("EndMessage/Text").text);
        Assert.Equal(TimeBox + "0", EngineHost.Gui[0]);
        // A loss never writes the Level key, even though every coin was taken afterwards.
        Assert.False(PlayerPrefs.HasKey("Level"));
        Assert.False(BannerUp(Printed()));
        EngineHost.Wait(3);
        Assert.False(Active("EndMessage"));
    }

    [Fact]
    public void AWinWithASecondLeftStaysAWinAndStopsTheClock()
    {
        EngineHost.Load("NewWorld");
        EngineHost.Wait(25);
        foreach (var coin in Coins()) Collect(coin);
        // Two more seconds pass yet the box still reads 1, showing the clock stopped at the win.
        EngineHost.Wait(2);
        Assert.Equal("Excellent!", Get<Text>("EndMessage/Text").text);
        Assert.Equal(TimeBox + "1", EngineHost.Gui[0]);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void CoinsTakeDistinctCheckpointsAndTheBannerShowsUnderThree()
    {
        EngineHost.Load(0);
        PlayerPrefs.SetInt("Level", 5);
        EngineHost.Load("NewWorld");
        EngineHost.Step();
        GameObject[] coins = Coins();
        // Level 5 places ten coins, each on a different x and each on a CheckPoint position.
        Assert.Equal(10, coins.Select(c => c.transform.position.x).Distinct().Count());
        var points = GameObject.FindGameObjectsWithTag("CheckPoint").Select(p => p.transform.position).ToList();
        Assert.All(coins, c => Assert.Contains(c.transform.position, points));
        Assert.Equal(TimeBox + "100", EngineHost.Gui[0]);
        EngineHost.Wait(6.2f);
        Printed();
        // Takes seven of the ten coins, leaving three, and the banner must stay down.
        foreach (var coin in coins.Skip(3)) Collect(coin);
        EngineHost.Wait(0.4f);
        string log = Printed();
        Assert.False(BannerUp(log));
        Collect(coins[2]);
        EngineHost.Wait(0.4f);
        // The earlier log is prepended so the shown and hidden lines from both reads are compared
        // together; with two coins left the banner is up.
        Assert.True(BannerUp(log + Printed()));
    }

    [Fact]
    public void MouseLookClampsThePitchBothWays()
    {
        EngineHost.Load("NewWorld");
        Transform camera = Find("Camera").transform;
        EngineHost.SetAxis("Mouse Y", 1);
        EngineHost.Wait(10 * EngineHost.FrameTime);
        // Ten frames up reach 300 (-60 degrees), the upward clamp; one frame down then gives 315,
        // so each frame turns 15 degrees, and the downward clamp stops at 60.
        Assert.Equal(300, camera.localEulerAngles.x, 2);
        EngineHost.SetAxis("Mouse Y", -1);
        EngineHost.Step();
        Assert.Equal(315, camera.localEulerAngles.x, 2);
        EngineHost.Wait(10 * EngineHost.FrameTime);
        Assert.Equal(60, camera.localEulerAngles.x, 2);
        EngineHost.SetAxis("Mouse Y", 1);
        EngineHost.Step();
        Assert.Equal(45, camera.localEulerAngles.x, 2);
    }
}
