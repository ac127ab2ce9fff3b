/*
 * Checks the splash, menu, idle-interstitial, music and start-button panels by loading scenes and
 * stepping or waiting on EngineHost, and checks four cache and pool containers using Pooled
 * components. Pooled counts its cache callbacks and its Update calls, so a test can tell whether a
 * container released or restored an object and whether its scripts ran again. Printed() returns
 * the output gathered since its previous call, so a test calls it once to drop earlier lines
 * before the step whose output it checks.
 */
using TelleVan;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Pooled : MonoBehaviour, ICachable
{
    /// <summary>
    /// Each counter starts at 0 and only goes up, so tests compare exact counts after a known
    /// number of adds, fetches and frames.
    /// </summary>
    public int restored, released, updates;

    public void OnRestoreFromCache() { restored++; }

    public void OnReleaseToCache() { released++; }

    void Update() { updates++; }
}

public class PanelTests : GameTest
{
    /// <summary>
    /// Gives the component a parent named Holder, so a test can tell that Add moved it under a
    /// container's root and that Fetch detached it, leaving its parent null.
    /// </summary>
    static Pooled NewPooled(string name)
    {
        var pooled = new GameObject(name).AddComponent<Pooled>();
        pooled.transform.SetParent(new GameObject("Holder").transform, false);
        return pooled;
    }

    [Fact]
    public void SplashFreezesTheGameForSixSecondsAndTheMenuHidesTheHud()
    {
        // Right after loading, the saved _TimeScale is 1 while the live scale is 0 and audio is
        // muted and paused: the splash holds the game.
        EngineHost.Load("NewWorld");
        Assert.Equal(1f, PlayerPrefs.GetFloat("_TimeScale"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(AudioListener.pause);
        Click("Hud/MenuBtn");
        Assert.False(Active("Hud"));
        // The two click sounds show up only after one frame, both at (0, 10, -20).
        EngineHost.Step();
        string played = Printed();
        Assert.Contains("sound: click1 at (0.0, 10.0, -20.0)", played);
        Assert.Contains("sound: click2 at (0.0, 10.0, -20.0)", played);
        // Closing the menu brings the HUD back and unmutes and unpauses audio, even though the
        // splash still freezes time.
        Click("Menu/CloseBtn");
        Assert.True(Active("Hud"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(AudioListener.pause);
        // At 5.8 s the splash is still up and its box is the first GUI entry; at 6.0 s it is gone
        // and the scale is back to 1.
        EngineHost.Wait(5.8f);
        Assert.True(Active("PanelSplash"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Box (450, 600, 216, 58) Time: 20", EngineHost.Gui[0]);
        EngineHost.Wait(0.2f);
        Assert.False(Active("PanelSplash"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MusicPlaysOnceAndATouchRestartsTheIdleTimer()
    {
        // 30 s with no touch shows an interstitial; a touch before then restarts the count.
        StartGame();
        Printed();
        // The touch at 27.8 s restarts the count: 29.8 s later nothing has fired, and the
        // interstitial appears 0.2 s after that, 30 s after the touch.
        EngineHost.Wait(27.8f);
        EngineHost.Touch();
        EngineHost.Wait(29.8f);
        Assert.DoesNotContain("interstitial on main", Printed());
        EngineHost.Wait(0.2f);
        Assert.Contains("LorroFenSdk: interstitial on main", Printed());
        // After a reload the music line is printed once after one frame, and the next 2 s print no
        // further music line.
        EngineHost.Load("NewWorld");
        Printed();
        EngineHost.Step();
        Assert.Contains("sound: music from Music", Printed());
        EngineHost.Wait(2);
        Assert.DoesNotContain("music", Printed());
    }

    [Fact]
    public void LockingTheStartButtonTintsItsImageAndText()
    {
        StartGame();
        Click("Garage/Right");
        // Right in the garage locks the start button, so its image and its label both take this
        // grey at half alpha; Left restores white.
        var disabled = new Color(0.78f, 0.78f, 0.78f, 0.5f);
        Assert.Equal(disabled, Get<Image>("Garage/StartGame").color);
        Assert.Equal(disabled, Get<Text>("Garage/StartGame/Text").color);
        Click("Garage/Left");
        Assert.Equal(Color.white, Get<Image>("Garage/StartGame").color);
        Assert.Equal(Color.white, Get<Text>("Garage/StartGame/Text").color);
    }

    [Fact]
    public void PoolsHideWhatIsAddedAndHandItBackAlive()
    {
        // ObjectCachePool is keyed by string and keeps an item one level below its root, while
        // GameObjectCache keeps objects directly under its root.
        var pool = new ObjectCachePool<string, Pooled>();
        var cache = new GameObjectCache("Things");
        Pooled item = NewPooled("Item"), thing = NewPooled("Thing");
        pool.Add("cars", item);
        cache.Add(thing.gameObject);
        foreach (var pooled in new[] { item, thing })
        {
            Assert.Equal(1, pooled.released);
            Assert.False(pooled.gameObject.activeInHierarchy);
        }
        Assert.Same(pool.root.transform, item.transform.parent.parent);
        Assert.Same(cache.root.transform, thing.transform.parent);
        // An unknown key yields null, not an object stored under another key.
        Assert.Null(pool.Fetch("boats"));
        Assert.Same(item, pool.Fetch("cars"));
        Assert.Same(thing.gameObject, cache.Fetch());
        // Fetch alone does not show the object is live: one frame must pass so Update runs once on
        // each.
        EngineHost.Step();
        foreach (var pooled in new[] { item, thing })
        {
            Assert.Equal(1, pooled.restored);
            Assert.Null(pooled.transform.parent);
            Assert.True(pooled.gameObject.activeInHierarchy);
            Assert.True(pooled.updates == 1, pooled.name + "'s scripts did not run after Fetch");
        }
        // Objects added back are destroyed by Clear; Unity's bool operator reports a destroyed
        // object as false once the frame that destroys it has passed.
        pool.Add("cars", item);
        cache.Add(thing.gameObject);
        pool.Clear();
        cache.Clear();
        EngineHost.Step();
        Assert.False(item);
        Assert.False(thing);
    }

    [Fact]
    public void SplashShownAgainLastsFiveSecondsAndLoadingRestoresTheScaleItFound()
    {
        EngineHost.Load("NewWorld");
        EngineHost.Wait(6.1f);
        // Showing the splash again freezes time at once and lasts five seconds: it is still up at
        // 4.9 s and gone by 5.1 s.
        Find("PanelSplash").SetActive(true);
        Assert.Equal(0f, Time.timeScale);
        EngineHost.Wait(4.9f);
        Assert.True(Active("PanelSplash"));
        EngineHost.Wait(0.2f);
        Assert.False(Active("PanelSplash"));

        // While PanelLoading is hidden, the first VoteGame click leaves it hidden.
        Click("Promo/VoteGame");
        Assert.False(Active("PanelLoading"));
        // Opening the loading panel at scale 0.5 drops the scale to 0.0001; the next VoteGame
        // click puts back the 0.5 it found, not 1.
        Time.timeScale = 0.5f;
        Find("PanelLoading").SetActive(true);
        Assert.Equal(0.0001f, Time.timeScale);
        Click("Promo/VoteGame");
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void CachesFetchTheLastAddedAndKeepAnObjectOnce()
    {
        // Adding a, b and then a again leaves two entries, with b fetched first: the repeated add
        // neither duplicates a nor puts it on top, and a third Fetch finds the cache empty.
        var cache = new ObjectCache<Pooled>("Items");
        var pool = new GameObjectCachePool<int>("Things");
        Pooled a = NewPooled("A"), b = NewPooled("B");
        cache.Add(a);
        cache.Add(b);
        cache.Add(a);
        Assert.Same(b, cache.Fetch());
        Assert.Same(a, cache.Fetch());
        Assert.Null(cache.Fetch());
        // The keyed pool keeps the same order under key 7.
        pool.Add(7, a.gameObject);
        pool.Add(7, b.gameObject);
        pool.Add(7, a.gameObject);
        Assert.Equal(3, a.released);
        Assert.Same(b.gameObject, pool.Fetch(7));
        Assert.Same(a.gameObject, pool.Fetch(7));
        Assert.Null(pool.Fetch(7));
        // SafeDestroy destroys what is still pooled, so after one frame a is gone and key 7 is
        // empty.
        pool.Add(7, a.gameObject);
        pool.SafeDestroy();
        EngineHost.Step();
        Assert.False(a);
        Assert.Null(pool.Fetch(7));
    }
}
