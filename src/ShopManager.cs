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
            var cols = rows[x];
            if (cols.Trim().Length == 0)
                continue;
            string[] col = cols.Split('\t');
            ShopInfo _shopinfo = new ShopInfo();
            int _id = int.Parse(col[0]);
            string _productId = col[1];
            string _productname = col[2];
            string _productInstructions = col[3];
            float _price = float.Parse(col[4], CultureInfo.InvariantCulture);
            int _coins = int.Parse(col[5]);
            _shopinfo.id = _id;
            _shopinfo.ProductId = _productId;
            _shopinfo.ProductName = _productname;
            _shopinfo.ProductInstructions = _productInstructions;
            _shopinfo.Price = _price;
            _shopinfo.Coins = _coins;
            this.shopinfof.Add(_id, _shopinfo);

        }
    }
}
