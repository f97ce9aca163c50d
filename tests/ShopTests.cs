/*
 * Tests the purchase flow of Purchaser and PurchaseCoins placed on one GameObject. The constructor
 * wipes PlayerPrefs and loads the Shop scene before each test. StartShop must run before store or
 * shop is touched, because both fields stay null until it does. Tests then feed completed payments
 * through Paid or call the buy methods directly. Results are read from the NoAds, UnlockAll and
 * CoinCount keys, offer panel visibility, the active scene and Debug.logged.
 */
using CompleteProject;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    Purchaser store;
    PurchaseCoins shop;

    public ShopTests()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Shop");
    }

    void StartShop()
    {
        GameObject obj = new GameObject("Shop");
        store = obj.AddComponent<Purchaser>();
        shop = obj.AddComponent<PurchaseCoins>();
        // Index 0 receives the no-ads price and index 1 the unlock-all price, the order the start
        // test asserts.
        store.PrizeTxts = new[] { new GameObject("NoAdsPrice").AddComponent<Text>(), new GameObject("UnlockAllPrice").AddComponent<Text>() };
        shop.IapNoAds = new GameObject("IapNoAds");
        shop.IapUnlockAll = new GameObject("IapUnlockAll");
        // Both components start only after their fields are set, so start-up code sees the texts
        // and panels. The log is then cleared so assertions see only lines the test itself causes.
        MonoBehaviour.StartScene(store, shop);
        Debug.logged.Clear();
    }

    void Paid(string productId)
    {
        // Simulates a finished store payment by handing the product straight to ProcessPurchase,
        // skipping the purchase request.
        store.ProcessPurchase(new PurchaseEventArgs(new Product(productId)));
    }

    [Fact]
    public void StartShowsTheStorePricesOfTheTwoOffers()
    {
        StartShop();
        Assert.Equal("USD 1.99", store.PrizeTxts[0].text);
        Assert.Equal("USD 5.99", store.PrizeTxts[1].text);
        Assert.True(shop.IapNoAds.activeSelf && shop.IapUnlockAll.activeSelf);
    }

    [Fact]
    public void OffersAlreadyBoughtAreHiddenAtStart()
    {
        // Marking both offers owned before start proves the start-up check reads PlayerPrefs.
        PlayerPrefs.SetInt("NoAds", 1);
        PlayerPrefs.SetInt("UnlockAll", 1);
        StartShop();
        Assert.False(shop.IapNoAds.activeSelf);
        Assert.False(shop.IapUnlockAll.activeSelf);
    }

    [Fact]
    public void NoAdsPaidGrantsNoAdsHidesItsOfferAndLoadsMenu()
    {
        StartShop();
        Paid("no_ads");
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        // Buying no_ads must not also grant UnlockAll.
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockAll"));
        Assert.False(shop.IapNoAds.activeSelf);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void UnlockAllPaidGrantsUnlockAllAndNoAds()
    {
        StartShop();
        Paid("unlock_all");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockAll"));
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.False(shop.IapUnlockAll.activeSelf);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CoinPacksPaidCreditTheirCoins()
    {
        StartShop();
        Paid("coins_pack1");
        // Credits add up: pack1 gives 2500, and pack4 brings the total to 52500, so pack4 alone
        // adds 50000.
        Assert.Equal(2500, PlayerPrefs.GetInt("CoinCount"));
        Paid("coins_pack4");
        Assert.Equal(52500, PlayerPrefs.GetInt("CoinCount"));
    }

    [Fact]
    public void TheUnpaidStoreGrantsNothing()
    {
        StartShop();
        shop.buyNoAds();
        // A request for 1500 coins maps to product coins_pack2, as the log assertion below shows.
        shop.buyCoins(1500);
        Assert.Contains("Purchasing product asychronously: 'no_ads'", Debug.logged);
        Assert.Contains("Purchasing product asychronously: 'coins_pack2'", Debug.logged);
        // Both requests fail here, so exactly two failure lines are expected and no reward or
        // scene change follows.
        Assert.Equal(2, Debug.logged.FindAll(l => l == "Inside Purchase Manager : FAILED").Count);
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
        Assert.Equal(0, PlayerPrefs.GetInt("CoinCount"));
        Assert.Equal("Shop", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AnUnknownProductFailsAndGrantsNothing()
    {
        StartShop();
        // An id outside the known products takes the failure path and credits nothing.
        Paid("gold_pack");
        Assert.Contains("Inside Purchase Manager : FAILED", Debug.logged);
        Assert.Equal(0, PlayerPrefs.GetInt("CoinCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
    }

    [Fact]
    public void RestoreIsNotSupportedOffApplePlatforms()
    {
        StartShop();
        store.RestorePurchases();
        // The message embeds Application.platform, so the expectation follows whatever platform
        // the tests run on.
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform, Debug.logged);
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
    }
}
