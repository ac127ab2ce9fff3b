/*
 * Xunit tests drive the game's scenes through EngineHost by loading them, stepping frames, waiting
 * seconds and clicking buttons. They then check the ad and promo code by the lines it prints and
 * by which objects are active. Tests set up their state through the GameTest helpers and
 * PlayerPrefs. They read Printed() between steps so that later checks look only at newer output,
 * as the DoesNotContain checks need. The ad network is chosen through the static
 * AdNetworkControl.DefaultAdNetwork before a race starts.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : GameTest
{
    /// <summary>
    /// This counts literal occurrences that do not overlap, so Count("aaa", "aa") gives 1, and
    /// Regex.Escape keeps characters such as parentheses from acting as pattern syntax.
    /// </summary>
    static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

    [Fact]
    public void AdmobControlKeepsOneInstanceAndShowsItsAds()
    {
        StartGame();
        Assert.Contains("banner YOUR_BANNER_ID hidden", Printed());
        EngineHost.Load(0);
        EngineHost.Step();
        // Assert.Single with a predicate requires exactly one active, untagged object with this
        // name, so reloading scene 0 must not leave a second instance behind.
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "AdmobInterstitial");
        Assert.DoesNotContain("banner", Printed());

        AdmobControl.ShowBanner();
        AdmobControl.HideBanner();
        AdmobControl.ShowInsterstitial();
        AdmobControl.ShowInsterstitial();
        string printed = Printed();
        Assert.Contains("banner YOUR_BANNER_ID shown", printed);
        Assert.Contains("banner YOUR_BANNER_ID hidden", printed);
        // A closed interstitial is replaced by a loaded one, so the second shows too.
        Assert.Equal(2, Count(printed, "interstitial YOUR_BANNER_INTERSTITIAL_ID shown"));

        // The level select's AdSource shows the banner.
        EngineHost.Wait(2.1f);
        Click("Menu/StartBtn");
        EngineHost.Step();
        Assert.Contains("banner YOUR_BANNER_ID shown", Printed());
    }

    [Fact]
    public void StartZonesShowAnInterstitialOnEveryThirdStart()
    {
        Race(1);
        string shown = "";
        // Start 1 comes from Race(1), and each later start reloads scene 3. The variable shown
        // gathers the numbers of the starts that printed an interstitial, so "25" means starts 2
        // and 5 only, three apart, while the counter still reaches 7. The digits stay unambiguous
        // only while start stays below 10.
        for (int start = 1; start <= 7; start++)
        {
            Printed();
            if (start > 1) EngineHost.Load(3);
            EngineHost.Wait(0.2f);
            if (Printed().Contains("Admob: interstitial")) shown += start;
        }
        Assert.Equal("25", shown);
        Assert.Equal(7, PlayerPrefs.GetInt("StartAdCount"));

        Transform car = Find("Cars/Car0").transform;
        car.position = new Vector3(0, 500, 0);
        EngineHost.Step();
        Assert.Contains("Admob: interstitial", Printed());
        // A zone counts its first entry only.
        car.position = new Vector3(0, 400, 0);
        EngineHost.Step();
        car.position = new Vector3(0, 500, 0);
        EngineHost.Step();
        Assert.DoesNotContain("Admob: interstitial", Printed());
        // The next race's mid zone shows none.
        EngineHost.Load(3);
        EngineHost.Wait(0.2f);
        Printed();
        Find("Cars/Car0").transform.position = new Vector3(0, 500, 0);
        EngineHost.Step();
        Assert.DoesNotContain("Admob: interstitial", Printed());
        Assert.Equal(2, PlayerPrefs.GetInt("StartAdCount_2"));
    }

    [Fact]
    public void StartAppNetworkTakesTheAdCalls()
    {
        AdNetworkControl.DefaultAdNetwork = AdNetworkControl.AdNetwork.Startapp;
        Race(1);
        EngineHost.Wait(0.2f);
        string printed = Printed();
        Assert.Contains("StartApp: banner AUTOMATIC at BOTTOM", printed);
        Assert.Contains("StartApp: ad loaded", printed);
        Assert.DoesNotContain("Admob", printed);
        // With the counter at 1, the reload below is the second counted start, the one on which
        // the previous test saw an ad.
        PlayerPrefs.SetInt("StartAdCount", 1);
        EngineHost.Load(3);
        EngineHost.Wait(0.2f);
        // Debug.Log lines end in Environment.NewLine, so this requires the load line to be printed
        // directly after the show line.
        Assert.Contains("StartApp: ad shown" + Environment.NewLine + "StartApp: ad loaded", Printed());
        EngineHost.Load("NewWorld");
        EngineHost.Step();
        printed = Printed();
        Assert.Contains("StartApp: banner AUTOMATIC at TOP", printed);
        // Level 1 of the coin game keeps no banner.
        Assert.Contains("StartApp: banner removed at TOP", printed);
    }

    [Fact]
    public void PromoButtonsShowOnTheirTimers()
    {
        // Level 5's coin game lasts long enough not to reload the scene.
        PlayerPrefs.SetInt("Level", 5);
        EngineHost.Load("NewWorld");
        // The component's fields are filled while the object is inactive, and the object is
        // activated last, so its activation code first runs with the fields already set.
        var dontShow = new GameObject("Promo3");
        dontShow.SetActive(false);
        var controls = dontShow.AddComponent<ExtendedButtonControls>();
        controls.ButtonsType = ExtendedButtonControls.ExtendedButtonType.DontShow;
        controls.BtnMoreGames = new GameObject("More");
        controls.BtnVoteGame = new GameObject("Vote");
        controls.BtnNotificationCount = new GameObject("Badge");
        dontShow.SetActive(true);

        Assert.True(Active("Promo/MoreGames") && Active("Promo/VoteGame") && Active("Promo/Badge"));
        Assert.Contains(Get<Text>("Promo/Badge/Text").text, new[] { "1", "2", "3" });
        Assert.False(Active("Promo2/MoreGames") || Active("Promo2/Badge") || Active("Promo2/VoteGame"));
        Printed();
        EngineHost.Wait(30.1f);
        // Each count covers only the output since the previous read, so 1 here and again below
        // means one notification in each window.
        Assert.Equal(1, Count(Printed(), "sound: notification"));
        Get<Text>("Promo/Badge/Text").text = "";
        EngineHost.Wait(33.5f);
        Assert.Equal(1, Count(Printed(), "sound: notification"));
        Assert.Contains(Get<Text>("Promo/Badge/Text").text, new[] { "1", "2", "3" });
        // At 63.6 s in all, Promo2's More Games button is still hidden; it is shown by 65.1 s and
        // hidden again between 79.1 s and 80.2 s, about 15 s later.
        Assert.False(Active("Promo2/MoreGames"));
        EngineHost.Wait(1.5f);
        Assert.True(Active("Promo2/MoreGames") && Active("Promo2/Badge"));
        Assert.False(Active("Promo2/VoteGame"));
        EngineHost.Wait(14);
        Assert.True(Active("Promo2/MoreGames"));
        EngineHost.Wait(1.1f);
        Assert.False(Active("Promo2/MoreGames"));
        // The DontShow controls keep their own buttons inactive through every timer.
        Assert.False(Active("/More") || Active("/Vote") || Active("/Badge"));

        // With the vote button alone, the hidden badge is left as it is.
        Get<ExtendedButtonControls>("Promo").ButtonsMode = ExtendedButtonControls.ExtendedButtonsMode.OnlyVoteButton;
        EngineHost.Wait(10);
        Assert.True(Active("Promo/VoteGame"));
        Assert.False(Active("Promo/MoreGames") || Active("Promo/Badge"));
    }

    [Fact]
    public void MoreGamesAndVoteOpenTheirStorePages()
    {
        EngineHost.Load("NewWorld");
        Click("Promo/MoreGames");
        Click("Promo/VoteGame");
        string printed = Printed();
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=YOUR_COMPANY", printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.yourcompany.hillclimbracing", printed);
        // Opening the store pages does not show the loading panel.
        Assert.False(Active("PanelLoading"));
    }

    [Fact]
    public void ShowAdShowsAnInterstitialAfterItsDelay()
    {
        EngineHost.Load(0);
        // ShowAd is a static coroutine, run here with FirstIn's component as its host, and the 0.9
        // s and 1.1 s waits bracket its 1 s delay.
        Find("FirstIn").GetComponent<FirstIn>().StartCoroutine(ExtendedButtonControls.ShowAd(1f));
        EngineHost.Wait(0.9f);
        Assert.DoesNotContain("Admob: interstitial", Printed());
        EngineHost.Wait(0.2f);
        Assert.Contains("Admob: interstitial", Printed());
    }
}
