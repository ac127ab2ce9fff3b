// Stand-in for the LorroFen SDK (ads, analytics, billing, exit dialog, store and contact pages),
// which can't run here. Events and pages print a line. A rewarded video and an interstitial are
// ready unless LORROFEN_NO_VIDEO=1 or LORROFEN_NO_INTERSTITIAL=1; the switches answer on unless
// LORROFEN_SWITCHES_OFF lists them (comma-separated). Billing always answers unpaid.
using System;
using UnityEngine;

public class LorroFenSdk
{
    public const string PAGE_MAIN = "main";
    public const string PAGE_EXIT = "exit";
    public const string PAGE_PAUSE = "pause";
    public const int TOP = 0;

    static bool Setting(string name) { return Environment.GetEnvironmentVariable(name) == "1"; }

    static void Print(string line) { Console.WriteLine("LorroFenSdk: " + line); }

    public void TrackEvent(string eventId) { Print("event " + eventId); }

    public void StartLevel(string level) { Print("level start " + level); }

    public void FailLevel(string level) { Print("level fail " + level); }

    public void FinishLevel(string level) { Print("level finish " + level); }

    public bool HasVideo(string pageType) { return !Setting("LORROFEN_NO_VIDEO"); }

    public bool HasInterstitial(string pageType) { return !Setting("LORROFEN_NO_INTERSTITIAL"); }

    public bool CanShowSwich(string swichType)
    {
        string off = Environment.GetEnvironmentVariable("LORROFEN_SWITCHES_OFF") ?? "";
        return Array.IndexOf(off.Split(','), swichType) < 0;
    }

    public bool IncludeAd() { return CanShowSwich("includeAd"); }

    public bool ShowAdTip() { return CanShowSwich("adTip"); }

    public void ShowBanner(int anchor, string pageType) { Print("banner on " + pageType); }

    public void HideBanner() { Print("banner hidden"); }

    public void Getmsg() { Print("online settings read"); }

    // The exit dialog's answer is to leave the game.
    public void ShowExit()
    {
        Print("exit dialog");
        Application.Quit();
    }

    public void ShowExit(bool state) { ShowExit(); }

    // The store is never reached, so every purchase answers unpaid and nothing is granted.
    protected virtual bool Charge(string productId) { return false; }

    public void LaunchPurchaseFlow(string productId)
    {
        bool paid = Charge(productId);
        Print("purchase " + productId + (paid ? " paid" : " not paid"));
        if (paid) GoodsPlay._instacne.Buy(productId);
    }

    public void Pay(string productId, string productName, string productDesc, int price) { LaunchPurchaseFlow(productId); }

    public void GotoMarket() { Print("store page"); }

    public void ShowGoogleEvaluatePage() { Print("rating page"); }

    public void UseRedemptionCode(string code) { Print("redemption code " + code); }

    public void CallPhone(string number) { Application.OpenURL("tel:" + number); }

    public void OpenEmail() { Print("email page"); }

    public bool SkipQQ(string number)
    {
        Print("QQ page " + number);
        return true;
    }

    public void GetAppVersionName() { PlayerData.VersionName = Application.version; }
}

public class LorroFenSdkManager
{
    static LorroFenSdkManager _instance;

    public static LorroFenSdkManager Instance
    {
        get
        {
            if (_instance == null) _instance = new LorroFenSdkManager();
            return _instance;
        }
    }

    public LorroFenSdk CurLorroFenSdk { get; set; } = new LorroFenSdk();

    // onFinish is called only when state asks for the reward.
    public void ShowInterstitial(string pageType, bool state, Action<int> onFinish)
    {
        Console.WriteLine("LorroFenSdk: interstitial on " + pageType);
        if (state && onFinish != null) onFinish(1);
    }

    // The video plays to its end and succ gets the custom value; with no video, fail does.
    public void PlayLorroFenVideo(int customVal, string pageType, Action<int> succ, Action<int> fail)
    {
        bool ready = CurLorroFenSdk.HasVideo(pageType);
        Console.WriteLine("LorroFenSdk: video on " + pageType + (ready ? " played" : " not ready"));
        Action<int> done = ready ? succ : fail;
        if (done != null) done(customVal);
    }
}
