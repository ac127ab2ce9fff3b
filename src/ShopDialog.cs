/*
 * Shop popup reached through a lazily found singleton. Start wires the child _btnHide to
 * deactivate the dialog and Show reactivates it, while OpenDrawPanel tracks an event before
 * showing the draw panel.
 */
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

public class ShopDialog : MonoBehaviour
{
	Button _btnHide;
	GameObject _ShopDialog;
	private static ShopDialog _Instance;
    public GameObject DrawPanel;

	public static ShopDialog instance
	{
		get
		{
			// On first access it searches the scene, which gives null if no ShopDialog exists.
			if (_Instance == null)
				_Instance = FindObjectOfType<ShopDialog>();
			return _Instance;
		}
	}

	void Start()
	{

		_ShopDialog = this.gameObject;
		_btnHide = _ShopDialog.transform.Find ("_btnHide").GetComponent<Button> ();
		_btnHide.onClick.AddListener (() => {
			OnBtnClick (_btnHide);
		});

	}


    public void OpenDrawPanel() {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("fiy9a0");
        DrawPanel.SetActive(true);
    }

	void Update () {
	
	}


public void Show()
	{
		this.gameObject.SetActive (true);
	}
	void OnBtnClick(Button btn)
	{
		if (btn == _btnHide)
		{
			this.gameObject.SetActive (false);
		}
	}
}
