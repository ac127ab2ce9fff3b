/*
 * A scene singleton that parses the shop table from a text asset in Awake and returns entries by
 * id. It also disables the assigned button when the NoAds flag has been saved.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public static ShopManager _instance;
    public Dictionary<int, ShopInfo> shopinfof = new Dictionary<int, ShopInfo>();//商品信息列表

    public TextAsset ShopInfoListText;
    public Button btn;
    private void Awake()
    {
        _instance = this;
        Readinfo();
        if (PlayerPrefs.GetInt("NoAds", 0) == 1)
        {
            btn.interactable = false;
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public ShopInfo GetShopInfoByID(int id)
    {
        ShopInfo _info = null;
        // An unknown id leaves _info null, so callers get null back.
        shopinfof.TryGetValue(id, out _info);
        return _info;
    }
    private void Readinfo()
    {
        string table = ShopInfoListText.text;
        string[] rows = table.Split('\n');
        //取出表中的数据
        for (int x = 1; x < rows.Length; x++)
        {
            var row = rows[x];
            if (row.Trim().Length == 0)
                continue;
            // Columns in order are id, product id, name, instructions, price and coins; a row with
            // fewer than six columns throws.
            string[] col = row.Split('\t');
            ShopInfo _shopinfo = new ShopInfo();
            _shopinfo.id = int.Parse(col[0]);
            _shopinfo.ProductId = col[1];
            _shopinfo.ProductName = col[2];
            _shopinfo.ProductInstructions = col[3];
            // Uses the invariant culture, so a price such as 0.99 parses with a dot whatever the
            // device locale.
            _shopinfo.Price = float.Parse(col[4], CultureInfo.InvariantCulture);
            _shopinfo.Coins = int.Parse(col[5]);
            // Add throws if two rows share an id.
            this.shopinfof.Add(_shopinfo.id, _shopinfo);

        }
    }
}
