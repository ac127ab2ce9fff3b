using UnityEngine;

/// <summary>
/// Singleton facade. Every call is forwarded to LorroFenSdkManager.Instance or its CurLorroFenSdk.
/// </summary>
public class LorroFenAdManager : MonoBehaviour
{
	static LorroFenAdManager _instance = null;
	static readonly object _lock = new object ();

	public static LorroFenAdManager Instance
	{
		get
		{					
			// Created on first access and kept across scene loads. Unity's == treats a destroyed
			// component as null, so a destroyed instance is replaced here.
			if (_instance == null) {
				lock (_lock) {				
					GameObject go = new GameObject ("(SingleTon)LorroFenAdManager");
					_instance = go.AddComponent <LorroFenAdManager>();
					DontDestroyOnLoad (go);
				}
			}
			return _instance;
		}		
	}

	/// <summary>
	/// Shows the banner.
	/// </summary>
	public void ShowBanner(int anchor,string pageType)
	{
		LorroFenSdkManager.Instance.CurLorroFenSdk.ShowBanner (anchor,pageType);
	}

	public void ShowInterstitial(string PageTypes,  bool state = false, System.Action<int> onFinish = null)
	{
        // When no interstitial is available for the page type, nothing is shown and onFinish is
        // never invoked, so callers must not wait on it.
        if (LorroFenSdkManager.Instance.CurLorroFenSdk.HasInterstitial(PageTypes))
        {
            LorroFenSdkManager.Instance.ShowInterstitial(PageTypes, state, onFinish);
        }
	}




	/// <summary>
	/// Buy the specified payInfo.
	/// </summary>
	/// <param name="productid">Productid.</param>
	/// <param name="productname">Productname.</param>
	/// <param name="productdesc">Productdesc.</param>
	/// <param name="price">Price.</param>
	public void InPurchasing(string productid, string productname,string productdesc, int price)
	{
		LorroFenSdkManager.Instance.CurLorroFenSdk.Pay (productid
		                                        ,productname
		                              ,productdesc
		                              ,price);
	}

    // 激励视频是否可播
    public bool HaveVideo(string pageType)
    {
        return LorroFenSdkManager.Instance.CurLorroFenSdk.HasVideo(pageType);
    }

    // 播放激励视频
    public void PlayLorroFenVideo(int customVal, string pageType, System.Action<int> succ, System.Action<int> fail)
    {
       // No availability check is made here; HaveVideo reports that separately for the same page
       // type.
       LorroFenSdkManager.Instance.PlayLorroFenVideo(customVal, pageType, succ, fail);
    }



    /// <summary>
    /// Shows the exit.
    /// </summary>
    public void ShowExit()
	{
		LorroFenSdkManager.Instance.CurLorroFenSdk.ShowExit ();
	}

    public void ShowExit(bool state)
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.ShowExit(state);
    }



    /// <summary>
    /// Hides the banner.
    /// </summary>
    public void HideBanner()
	{
		LorroFenSdkManager.Instance.CurLorroFenSdk.HideBanner ();
	}



	/// <summary>
	/// Ises the show ad tip.
	/// </summary>
	/// <returns><c>true</c>, if show ad tip was ised, <c>false</c> otherwise.</returns>
	public bool IsShowAdTip()
	{
		return LorroFenSdkManager.Instance.CurLorroFenSdk.ShowAdTip ();
	}



	/// <summary>
	/// Gotos the market.
	/// </summary>
	public void GoToMarket()
	{		
		LorroFenSdkManager.Instance.CurLorroFenSdk.GotoMarket ();
	}

	/// <summary>
	/// Use Redemption code
	/// </summary>
	public void Redeem(string code)
	{
		LorroFenSdkManager.Instance.CurLorroFenSdk.UseRedemptionCode (code);
	}

	/// <summary>
	/// Calls the phone.
	/// </summary>
	/// <param name="number">Number.</param>
	public void CallPhone(string number)
	{
		
		LorroFenSdkManager.Instance.CurLorroFenSdk.CallPhone (number);
	}

	/// <summary>
	/// Opens the email.
	/// </summary>
	public void OpenEmail()
	{
		LorroFenSdkManager.Instance.CurLorroFenSdk.OpenEmail ();
	}



	public bool CanShowSwich(string swichType)
	{

		return LorroFenSdkManager.Instance.CurLorroFenSdk.CanShowSwich (swichType);
	}



	/// <summary>
	/// Skips the Q.
	/// </summary>
	/// <returns><c>true</c>, if Q was skipped, <c>false</c> otherwise.</returns>
	/// <param name="number">Number.</param>
	public  bool SkipQQ(string number)
	{
		return LorroFenSdkManager.Instance.CurLorroFenSdk.SkipQQ (number);
	}


	/// <summary>
	/// Gotos the official account.
	/// 官方微信
	/// </summary>
	public void GotoOfficialAccount()
	{		
		// Opens the link through the platform URL handler instead of the SDK.
		Application.OpenURL ("http://jump.example/WeChat/?k=ACCOUNT_KEY_PLACEHOLDER&i=APP_ID_PLACEHOLDER");
	}
	/// <summary>
	/// 是否为有道广告开关
	/// </summary>
	/// <returns>return true 有广告. return flase 没广告</returns>
	public bool IncludeAd(){
		return LorroFenSdkManager.Instance.CurLorroFenSdk.IncludeAd ();
	}


	/// <summary>
	/// Level ids go to the SDK unchanged. LorroFenUmengId.CurLevelId can return null.
	/// </summary>
	public void FinishLevel(string id)
	{
		LorroFenSdkManager.Instance.CurLorroFenSdk.FinishLevel (id);
	}

	public void FailLevel(string Level)
	{
		LorroFenSdkManager.Instance.CurLorroFenSdk.FailLevel (Level);
	}

	public void StartLevel(string Level)
	{
		LorroFenSdkManager.Instance.CurLorroFenSdk.StartLevel (Level);
	}

	public void GetAppVersionName()
	{
		LorroFenSdkManager.Instance.CurLorroFenSdk.GetAppVersionName ();
	}

}
