/// <summary>
/// Central table of PlayerPrefs key strings and a few tuning numbers shared by PlayerData and
/// PlayerPrefsTools. Dated events use Year, Month and Day key triples, which PlayerPrefsTools reads
/// back as one DateTime. The Remaining* keys hold per-day counters. CoinsResurgenceStart and
/// CoinsResurgenceRate set the coin revive price in PlayerData.CoinsNeedResurgence: 100 plus 100
/// per earlier coin revive. MaxUnlockLevel and SignedNum hold the highest unlocked level and the
/// current sign-in streak.
/// </summary>
public class PlayerPrefsNames
{
    public const string NoAds = "NoAds";
    public const int FreeGoldTimeInterval = 300;
    public const string LastResurgenceYear = "LastResurgenceYear";
    public const string LastResurgenceMonth = "LastResurgenceMonth";
    public const string LastResurgenceDay = "LastResurgenceDay";
    public const string LastGoIntoGameYear = "LastGoIntoGameYear";
    public const string LastGoIntoGameMonth = "LastGoIntoGameMonth";
    public const string LastGoIntoGameDay = "LastGoIntoGameDay";
    public const string LastSignedYear = "LastSignedYear";
    public const string LastSignedMonth = "LastSignedMonth";
    public const string LastSignedDay = "LastSignedDay";


    public const string Signed = "Signed";

    public const string LastSignedPanelYear = "LastSignedPanelYear";
    public const string LastSignedPanelMonth = "LastSignedPanelMonth";
    public const string LastSignedPanelDay = "LastSignedPanelDay";

    public const string LastRewardYear = "LastRewardYear";
    public const string LastRewardMonth = "LastRewardMonth";
    public const string LastRewardDay = "LastRewardDay";

    public const string LastDemoYear = "LastDemoYear";
    public const string LastDemoMonth = "LastDemoMonth";
    public const string LastDemoDay = "LastDemoDay";

    public const string LastFreeGoldYear = "LastFreeGoldYear";
    public const string LastFreeGoldMonth = "LastFreeGoldMonth";
    public const string LastFreeGoldDay = "LastFreeGoldDay";
    public const string LastCoinsResurgenceYear = "LastCoinsResurgenceYear";
    public const string LastCoinsResurgenceMonth = "LastCoinsResurgenceMonth";
    public const string LastCoinsResurgenceDay = "LastCoinsResurgenceDay";

    public const string LastAchievementYear = "LastAchievementYear";
    public const string LastAchievementMonth = "LastAchievementMonth";
    public const string LastAchievementDay = "LastAchievementDay";

    public const string LastFreeGoldRecordStamp = "LastFreeGoldDay";   //免费转轮的时间戳
	public const string CurrentFreeGoldDay = "";

    public const string RemainingResurgenceTimes = "RemainingResurgenceTimes";
    public const string RemainingRewardsTimes = "RemainingRewardsTimes";
    public const string RemainingDemoTimes = "RemainingDemoTimes";
    public const string RemainingFreeGoldTimes = "RemainingFreeGoldTimes";
    public const string RemainingAchievementTimes = "RemainingAchievementTimes";
    public const string RemainingSignedPanelTimes = "RemainingSignedPanelTimes";

    public const int    CoinsResurgenceStart = 100;
    public const int    CoinsResurgenceRate = 100;
    public const int    CoinsResurgenceEnd = 500;
    public const string CoinsResurgenceTimes = "CoinsResurgenceTimes";

	public const string MaxUnlockLevel = "MaxUnlockLevel";


	public const string SumSuccessTimes = "SumSuccessTimes";
    public const string SumFailTimes = "SumFailTimes";



    public const string SignedNum = "SignedNum";//签到次数
    public const string LastSignedTime = "SignedTime";//签到时间

}
