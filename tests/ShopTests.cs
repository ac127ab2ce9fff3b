/*
 * Opens the garage shop and checks the product table it loads, purchases made through the SDK, and
 * the shop, tip and draw panels. The SDK in place by default reports a purchase as not paid, so
 * PaidSdk is swapped in through LorroFenSdkManager when a test needs a purchase to succeed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    // The store is reached only in tests: it answers paid.
    class PaidSdk : LorroFenSdk
    {
        protected override bool Charge(string productId) { return true; }
    }

    static void OpenShop()
    {
        // StartGame reaches the garage; the frame after the click lets the shop panel start.
        StartGame();
        Click("Garage/ShopBtn");
        EngineHost.Step();
    }

    [Fact]
    public void ShopReadsTheShippedProductTable()
    {
        OpenShop();
        ShopManager shop = ShopManager._instance;
        // The table holds six products with ids 1 to 6; id 7 returns null.
        Assert.Equal(6, shop.shopinfof.Count);
        Assert.Equal("coins001", shop.GetShopInfoByID(1).ProductId);
        Assert.Equal(0.99f, shop.GetShopInfoByID(1).Price);
        Assert.Equal("noads", shop.GetShopInfoByID(6).ProductId);
        Assert.Null(shop.GetShopInfoByID(7));
        Assert.True(Get<Button>("ShopPanel/Item_6").interactable);

        // NoAds 1 disables the no-ads item once scene 1 is reloaded and the shop reopened.
        PlayerPrefs.SetInt("NoAds", 1);
        EngineHost.Load(1);
        Click("Garage/ShopBtn");
        Assert.False(Get<Button>("ShopPanel/Item_6").interactable);
    }

    [Fact]
    public void EachProductGrantsTheCoinsItsRowNames()
    {
        OpenShop();
        foreach (ShopInfo info in ShopManager._instance.shopinfof.Values)
        {
            // Coins are reset before each Buy, so the balance equals that row's Coins.
            PlayerPrefs.SetInt("MyCoins", 0);
            GoodsPlay._instacne.Buy(info.ProductId);
            Assert.Equal(info.Coins, PlayerPrefs.GetInt("MyCoins"));
        }
    }

    [Fact]
    public void AnUnpaidPurchaseGrantsNothing()
    {
        OpenShop();
        Click("ShopPanel/Item_1");
        Assert.Contains("purchase coins001 not paid", Printed());
        // The shop opens with 200 coins, and an unpaid purchase leaves them unchanged.
        Assert.Equal(200, PlayerPrefs.GetInt("MyCoins"));
    }

    [Fact]
    public void APaidPurchaseGrantsCoinsAndNoAds()
    {
        OpenShop();
        LorroFenSdkManager.Instance.CurLorroFenSdk = new PaidSdk();
        Click("ShopPanel/Item_2");
        // 3200 is the starting 200 plus Item_2's grant, and the garage label shows it; Item_6 then
        // adds 2000 more, sets NoAds and disables its own button.
        Assert.Equal(3200, PlayerPrefs.GetInt("MyCoins"));
        Assert.Equal("3200", Get<Text>("Garage/MyCoins").text);
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
        Click("ShopPanel/Item_6");
        Assert.Equal(5200, PlayerPrefs.GetInt("MyCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.False(Get<Button>("ShopPanel/Item_6").interactable);
    }

    [Fact]
    public void ShopDialogHidesAndOpensTheDrawPanel()
    {
        OpenShop();
        // The draw panel is open when the shop opens, so it is closed first to see DrawBtn reopen
        // it.
        Click("DrawPanel/CloseBtn");
        Click("ShopPanel/DrawBtn");
        Assert.Contains("event fiy9a0", Printed());
        Assert.True(Active("DrawPanel"));
        // ShopDialog.instance is the component on ShopPanel; Show reactivates the panel after
        // _btnHide hides it.
        Assert.Same(Get<ShopDialog>("ShopPanel"), ShopDialog.instance);
        Click("ShopPanel/_btnHide");
        Assert.False(Active("ShopPanel"));
        ShopDialog.instance.Show();
        Assert.True(Active("ShopPanel"));
    }

    [Fact]
    public void TipPanelButtons()
    {
        StartGame();
        Click("DrawPanel/CloseBtn");
        // Right and then BuyButton open the tip panel; its draw and store buttons open both panels
        // and send one event each.
        Click("Garage/Right");
        Click("Garage/BuyButton");
        Assert.True(Active("TiShiPanel/DrawBtn"));
        Printed();
        Click("TiShiPanel/DrawBtn");
        Click("TiShiPanel/StoreBtn");
        string printed = Printed();
        Assert.Contains("event sqr2eo", printed);
        Assert.Contains("event tiljcv", printed);
        Assert.True(Active("DrawPanel") && Active("ShopPanel"));
        Click("TiShiPanel/CloseTip");
        Assert.False(Active("TiShiPanel"));

        // Once drawn, the tip hides its draw button; its start button reloads the menu.
        PlayerPrefs.SetInt("IsHaveDraw", 1);
        EngineHost.Load(1);
        Click("Garage/Right");
        Click("Garage/BuyButton");
        Assert.False(Active("TiShiPanel/DrawBtn"));
        Click("TiShiPanel/StartBtn");
        Assert.Contains("event cnjv8a", Printed());
        Assert.False(Active("TiShiPanel"));
    }
}
