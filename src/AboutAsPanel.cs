/*
 * Backs an about panel: on start it fills the version label, and each button handler hands its
 * work to LorroFenAdManager or opens a link, while the back handler only hides the panel's own
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
public class AboutAsPanel : MonoBehaviour
{
	public Text textVersion;
	public Button _lorroFenButton;//公众号的
	public Button _qqButton;
	public Button _emailButton;
	public Button _phoneButton;
	public Button _backButton;
	public Button _btnAboutUs;
	public GameObject _fiveStarWind;

    public AboutAsPanel()
    {
    }

    void Start()
    {
		LorroFenAdManager.Instance.GetAppVersionName();
		// Read after the GetAppVersionName call above, so the label shows whatever
		// PlayerData.VersionName holds at that moment.
		textVersion.text = PlayerData.VersionName;//给版本赋值 注脚 
    }


    void Update()
    {
	
    }

	public void OnClick_lorroFenButton() {
		Application.OpenURL ("http://jump.example/WeChat/?k=APP_KEY_PLACEHOLDER&i=556");//公众号地址
		
	}
	public void OnClick_qqButtonn() {//qq按钮
		string postData = "10000000";
		LorroFenAdManager.Instance.SkipQQ(postData);
	}
	public void OnClick_emailButton() {//发送邮件
		LorroFenAdManager.Instance.OpenEmail();
	}
	public void OnClick_phoneButton() {//拨打电话
		string postData = "000000000000";
		LorroFenAdManager.Instance.CallPhone(postData);
	}
	
	public void OnClick_backButton() {//返回按钮
		this.gameObject.SetActive(false);
	}
}
