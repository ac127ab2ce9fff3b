/*
 * A buy button for one shop item. A click starts a purchase for the product id that ShopManager
 * lists under GoodsId, and Buy turns a completed SKU into a coin grant. AddCoins adds to the saved
 * MyCoins total and refreshes the label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class GoodsPlay : MonoBehaviour
{
    public int GoodsId;
    public Button _btnBuy;
    public Text sumCoins;
    /// <summary>
    /// Holds the instance whose Awake ran last, so with several goods on screen only one of them is
    /// reachable here.
    /// </summary>
    public static GoodsPlay _instacne;
    private void Awake()
    {
        _instacne = this;
    }
    // Use this for initialization
    void Start()
    {

        _btnBuy = transform.GetComponent<Button>();
        _btnBuy.onClick.AddListener(Shop);

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Shop()
    {
        // Uses the table ShopManager fills during its own Awake.
        LorroFenSdkManager.Instance.CurLorroFenSdk.LaunchPurchaseFlow(ShopManager._instance.GetShopInfoByID(GoodsId).ProductId);
    }

    public void Buy(string sku)
    {

        // A SKU that matches no case grants nothing.
        switch (sku)
        {
            case "noads":
                AddCoins(2000);
                break;
            case "coins001":
                AddCoins(1400);
                break;
            case "coins002":
                AddCoins(3000);
                break;
            case "coins003":
                AddCoins(5000);
                break;
            case "coins004":
                AddCoins(7000);
                break;
            case "coins005":
                AddCoins(9000);
                break;
        }
    }

    private void AddCoins(int coinsNum)
    {
        PlayerPrefs.SetInt("MyCoins", PlayerPrefs.GetInt("MyCoins") + coinsNum);
        print(PlayerPrefs.GetInt("MyCoins"));
        PlayerPrefs.Save();
        // The no-ads purchase is recognised by its amount, so any grant of exactly 2000 coins also
        // saves NoAds and disables this button.
        if (coinsNum == 2000)
        {
            PlayerPrefs.SetInt("NoAds", 1);//关闭广告接口
            PlayerPrefs.Save();

            _btnBuy.interactable = false;
        }

        sumCoins.text = PlayerPrefs.GetInt("MyCoins").ToString();
        print(sumCoins.text);
    }
}
