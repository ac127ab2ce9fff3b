using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashSavesGuideAndLoadsTheMenuAfterTwoSeconds()
    {
        EngineHost.Load(0);
        EngineHost.Wait(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(PlayerPrefs.HasKey("Guide"));
        Assert.Equal(0, PlayerPrefs.GetInt("Guide"));
        EngineHost.Wait(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }
}
