// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), which can't run here: no ad
// network is asked. Loading an ad makes it loaded, a banner prints a line as it appears or goes, and a
// shown interstitial is closed at once, which raises AdClosed.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }

            public AdRequest Build() { return new AdRequest(); }
        }
    }

    // Prints a line when the banner appears or goes.
    public class BannerView
    {
        readonly string adUnitId;
        bool loaded, visible = true;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }

        public void Show() { SetVisible(loaded); }

        public void Hide() { SetVisible(false); }

        void SetVisible(bool value)
        {
            if (visible != value) Console.WriteLine("Admob: banner " + adUnitId + (value ? " shown" : " hidden"));
            visible = value;
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("Admob: interstitial " + adUnitId + " shown");
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }
}
