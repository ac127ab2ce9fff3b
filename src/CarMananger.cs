/*
 * Runs the car-selection screen. The index field picks which child of this transform and which
 * CarVehiclePanel entry are shown. PlayerPrefs holds the state: "Car"+index equal to 3 means
 * owned, "MyCoins" the balance, "Caruse"+index a trial earned by a video, and "LastFreeGoldDay"
 * the start of the video cooldown. Update redraws the trial button every frame, while buying, the
 * trial and OK write PlayerPrefs and the last two load scene 1.
 */
using UnityEngine;

using System.Collections;

using UnityEngine.UI;


using System;



public class CarMananger : MonoBehaviour {
	
	public static CarMananger Instance;

	public Text MyCoins;

	public Text CarSellMoney;

	public Text TiShiText;

	public int[] CarMoney;

	public GameObject[] CarArrayPrefabs;//放置的是所有的车辆预置包。

	public int index;

	public Button Right;//那个是向右箭头

	public Button Left;//那个是向左箭头。

	public Button BuyButton;

	public Button UseButton;

	public Button UpGrade;

	public Button StartGame;

	public GameObject Lock;

	public GameObject TiShiPanel;

	public GameObject ShopPanel;

	public GameObject GuidePlane;

	public GameObject NoUseTipPane;

	public Text ADtimer;

	public GameObject[] CarVehiclePanel;//放置4 种汽车模型的排序

	/// <summary>
	/// Time.time at which the countdown label may next refresh, so it changes at most once a
	/// second.
	/// </summary>
	private float nextTime = 1;

	private int second=PlayerPrefsNames.FreeGoldTimeInterval;

	void Awake(){
		LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("3eazfl");//统计事件名字。
		if(PlayerPrefs.GetInt("Guide")==0){
			GuidePlane.gameObject.SetActive(true);
		}
		// An owned state on car 3 is cleared each time the screen wakes, so that car never stays
		// bought between loads.
		if(PlayerPrefs.GetInt("Car"+3,0)==3){
			PlayerPrefs.SetInt("Car"+3,0);
			PlayerPrefs.Save();
		}

		Instance =this;
		// CarLoser must run first: it hides every child and sets arrows and panels for this index,
		// and only then is the chosen child shown.
		index = PlayerData.Instace.GetNowChooseCar();
		CarLoser();
		transform.GetChild(index).gameObject.SetActive(true);
		MyCoins.text = PlayerPrefs.GetInt ("MyCoins").ToString();
		IsHaveThisCar();
		
	}
	/// <summary>
	/// Run when moving forward: a trial flag left on the newly selected car is cleared and Upgrade
	/// and Start are disabled.
	/// </summary>
	void SwitchIsUseData(){
		if(PlayerPrefs.GetInt("Caruse"+index,0)==1){
			PlayerPrefs.SetInt("Caruse"+index,0);
			LockOn();
		}
		PlayerPrefs.Save();
	}

	void Update () {
			if (Input.GetKeyDown (KeyCode.Escape)) {
			// With ads on, Escape shows an interstitial and the exit prompt; otherwise the app
			// quits.
			if(PlayerPrefs.GetInt("NoAds")==0){
				LorroFenAdManager.Instance.ShowInterstitial(LorroFenSdk.PAGE_EXIT);
				LorroFenSdkManager.Instance.CurLorroFenSdk.ShowExit();
				}else{
					Application.Quit ();
				}
			}
		//安卓功能 的返回 按键控制。
		IsShowUseBtn();

		// Child 0 shows when a video is available and the cooldown is over, child 2 while the
		// cooldown runs, child 1 when no video is available; the button is clickable only in the
		// first case.
		if(LorroFenAdManager.Instance.HaveVideo(LorroFenSdk.PAGE_MAIN)){
			if(CurCoolSecond>0){
				UseButton.interactable=false;
				UseButton.transform.GetChild(0).gameObject.SetActive(false);
				UseButton.transform.GetChild(1).gameObject.SetActive(false);
				UseButton.transform.GetChild(2).gameObject.SetActive(true);
			}else{
				UseButton.interactable=true;
				UseButton.transform.GetChild(0).gameObject.SetActive(true);
				UseButton.transform.GetChild(1).gameObject.SetActive(false);
				UseButton.transform.GetChild(2).gameObject.SetActive(false);

			}

		}else{
			UseButton.interactable=false;//如果不含有广告的话，那么就不能使用这个功能。
			UseButton.transform.GetChild(0).gameObject.SetActive(false);
			UseButton.transform.GetChild(1).gameObject.SetActive(true);
			UseButton.transform.GetChild(2).gameObject.SetActive(false);

		}

		if(CurCoolSecond>0){
			CoolDownTimer ();
		}
	}
	void CoolDownTimer(){
		// When the label refreshes it shows one second less than CurCoolSecond.
		if(nextTime <= Time.time)
		{
			
			second=CurCoolSecond;
			second --;
			ADtimer.text = String.Format("{0:d2}:{1:d2}:{2:d2}", second/(60*60), second/(60), second%60);
			nextTime = Time.time + 1;
		}
	}

	/// <summary>
	/// Relies on IsCanActive hiding the Right arrow at index 3 to keep index within the children.
	/// </summary>
	public void OnNextButtonClick(){
		index++;
		CarLoser();
		transform.GetChild(index).gameObject.SetActive(true);
		IsHaveThisCar();
		SwitchIsUseData();
		switch (index) {
		case 1:
			LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("puets7");
			break;
		case 2:
			LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("nx0o9o");
			break;
		default:
		break;
		}
	}
	
	public void OnPreButtonClick(){
		index--;
		CarLoser();
		transform.GetChild (index).gameObject.SetActive(true);
		IsHaveThisCar();
		
	}
	/// <summary>
	/// An owned car unlocks Upgrade and Start; car 3 when not owned shows NoUseTipPane and no
	/// price; any other car shows its price and locks.
	/// </summary>
	public void IsHaveThisCar(){
		if(PlayerPrefs.GetInt ("Car" + index.ToString())==3){
			IsHaveCar(true);
			LockLose();
	  	}else if(index==3){
			NoUseTipPane.SetActive(true);
			Lock.SetActive(false);
		}else{
			Lock.SetActive (true);
			NoUseTipPane.SetActive (false);
			CarSellMoney.text = CarMoney[index].ToString();
			LockOn();
		}

	}
	/// <summary>
	/// The trial button shows only when this car is not owned, the one before it is, and
	/// UseCarCount (default PlayerData.DAY_DEMO_TIMES) is above 0. At index 0 the key read is
	/// "Car-1", which gives 0 unless set, so the button stays hidden.
	/// </summary>
	void IsShowUseBtn(){
		
		if(index==3){
			return;
		}
		if(PlayerPrefs.GetInt ("Car" + index.ToString())!=3&&PlayerPrefs.GetInt ("Car" + (index-1).ToString())==3&&PlayerPrefs.GetInt("UseCarCount",PlayerData.DAY_DEMO_TIMES)>0){//判断是否获得最了最大的额车辆来显示使用此按钮。
			UseButton.gameObject.SetActive(true);
			
			Lock.SetActive(true);
			LockOn();
		}else{
			UseButton.gameObject.SetActive(false);
		}
		// The buy button moves to the centre when the trial button is hidden and to the left when
		// it shows.
		if(!UseButton.gameObject.activeSelf){
			BuyButton.transform.localPosition=new Vector3(0,-362f,0);
		}else {
			BuyButton.transform.localPosition=new Vector3(-307f,-355,0);
		}
	}

	public void LockOn(){
		UpGrade.interactable = false;
		StartGame.interactable = false;
	}
	public void LockLose(){
		UpGrade.interactable = true;
		StartGame.interactable = true;
	}


	void CarLoser(){
		for (int i = 0; i < transform.childCount; i++) {
		
			if(transform.GetChild(i).gameObject.activeSelf)
				transform.GetChild(i).gameObject.SetActive(false);
		}
		IsCanActive();
	}//停止车辆的选择。

	void IsCanActive(){
		if (index == 0) {
			Right.gameObject.SetActive(true);
			Left.gameObject.SetActive(false);
		} else if (index == 1) {
			Left.gameObject.SetActive(true);
			Right.gameObject.SetActive(true);
		} else if (index == 2) {
			Left.gameObject.SetActive(true);
			Right.gameObject.SetActive(true);
		}else{
			Left.gameObject.SetActive(true);
			Right.gameObject.SetActive(false);
		}
		ShowCarVehiclePanel();
		
	}

	/// <summary>
	/// Does nothing once UseCarCount reaches 0. After the video the callback calls DemoSuccess,
	/// flags this car for use, stamps the cooldown start and loads scene 1.
	/// </summary>
	public void UseCarBtnClick(){//使用按钮
		LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("msfhcz");
		if(PlayerPrefs.GetInt("UseCarCount",PlayerData.DAY_DEMO_TIMES)>0){
			LorroFenAdManager.Instance.PlayLorroFenVideo(1,LorroFenSdk.PAGE_MAIN,delegate (int onFinish){
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("y01mlg");
				PlayerData.Instace.DemoSuccess();
				PlayerPrefs.SetInt("Caruse"+index,1);
				PlayerPrefs.Save();
				PlayerPrefs.SetInt ("LastFreeGoldDay",GetTimeNowTimeStamp());
				Application.LoadLevel (1);
			}, null);
		}
	}
    
	/// <summary>
	/// Seconds elapsed since the last stamped video.
	/// </summary>
	public int CoolTime()
		{
			return GetTimeNowTimeStamp()- PlayerPrefs.GetInt("LastFreeGoldDay");
		}
	/// <summary>
	/// Remaining cooldown clamped to 0..FreeGoldTimeInterval; with an interval of 600, 100 seconds
	/// elapsed give 500 and 700 give 0.
	/// </summary>
	public int CurCoolSecond{
		get{
			return Mathf.Clamp(PlayerPrefsNames.FreeGoldTimeInterval-CoolTime(),0,PlayerPrefsNames.FreeGoldTimeInterval);
		}
	}
	/// <summary>
	/// Seconds from the Unix epoch, taken in local time, to the given time, truncated to int.
	/// </summary>
	public static int ConvertDateTimeToTimeStamp(DateTime time)
	{
		DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
		return (int)(time - startTime).TotalSeconds;
	}
	
	
	public static int GetTimeNowTimeStamp()
	{
		return ConvertDateTimeToTimeStamp(DateTime.Now);
	}//获取时间 时间戳。

	public void BuyCarBtnClick(){
		switch (index) {
		case 1:
			LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("x0kw9c");
			break;
		case 2:
			LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("mkgo8u");
			break;
		default:
			break;
		}//统计
		
		// Example: 500 coins and a price of 300 mark the car owned with value 3 and leave 200;
		// with fewer coins the lock and hint panel appear.
		if (PlayerPrefs.GetInt ("MyCoins") >= CarMoney [index]) {
			PlayerPrefs.SetInt ("Car" + index, 3);
			PlayerPrefs.SetInt ("MyCoins", PlayerPrefs.GetInt ("MyCoins") - CarMoney [index]);
			MyCoins.text = PlayerPrefs.GetInt ("MyCoins").ToString ();
		

			PlayerPrefs.Save ();
			
			
			LockLose ();
			IsHaveCar (true);
			if (index == 1) {
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("gueh1e");
			}
			if (index == 2) {
				LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("n7nxkc");
			}
		} else if (CarMoney [index] - PlayerPrefs.GetInt ("MyCoins") > 0) {
			IsHaveCar (false);
		}
	}

	/// <summary>
	/// Shows only the panel matching index 0 to 3; any other index leaves the panels as they are.
	/// </summary>
	public void ShowCarVehiclePanel(){
		switch (index) {
		case 0://显示 CarVehiclePanel 的索引的次序为0
			CarVehiclePanel[0].SetActive(true);
			CarVehiclePanel[1].SetActive(false);
			CarVehiclePanel[2].SetActive(false);
			CarVehiclePanel[3].SetActive(false);
			break;
		case 1://显示 CarVehiclePanel 的索引的次序为1 次顺排序 
			CarVehiclePanel[0].SetActive(false);
			CarVehiclePanel[1].SetActive(true);
			CarVehiclePanel[2].SetActive(false);
			CarVehiclePanel[3].SetActive(false);
			break;
		case 2:
			CarVehiclePanel[0].SetActive(false);
			CarVehiclePanel[1].SetActive(false);
			CarVehiclePanel[2].SetActive(true);
			CarVehiclePanel[3].SetActive(false);
			break;
		case 3:
			CarVehiclePanel[0].SetActive(false);
			CarVehiclePanel[1].SetActive(false);
			CarVehiclePanel[2].SetActive(false);
			CarVehiclePanel[3].SetActive(true);
			
			break;
		default:
			
			break;
		}
	}
	
	
	void IsHaveCar(bool have){
		if (have) {
			Lock.SetActive(false);
		}else{
			Lock.SetActive (true);
			TiShiPanel.SetActive(true);
			StartCoroutine(ShowMessage());
		}
	}
	
	/// <summary>
	/// Disables the buy button for one second while the hint shows, so repeated taps in that time
	/// do nothing.
	/// </summary>
	IEnumerator ShowMessage(){
		BuyButton.interactable = false;
		yield return new WaitForSeconds(1);
		BuyButton.interactable = true;
	}
	
	/// <summary>
	/// MyCar is saved before leaving, and timeScale goes back to 1 so the loaded scene runs at
	/// normal speed.
	/// </summary>
	public void OnOkButtonClick(){
		PlayerPrefs.SetInt("MyCar",index);
		PlayerPrefs.Save ();
		Time.timeScale=1;
		Application.LoadLevel (1);
		GuidePlane.gameObject.SetActive(false);
	}
	
	public void OnShopClick(){
		ShopPanel.gameObject.SetActive(true);
	}
	public void OFFShop(){
		ShopPanel.gameObject.SetActive(false);
	}
}
