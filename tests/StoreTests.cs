/*
 * Drives the in-app purchase manager through the scripted game world and checks the console log
 * and PlayerPrefs for what each purchase path grants. The constructor loads the ambulance scene
 * and waits briefly before each test. Each test then sets UnityPurchasing.approvePurchases or
 * Application.platform, buys through button clicks or direct calls on the manager, and waits
 * before reading the log.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : WorldTest
{
    public StoreTests()
    {
        Play("load ambulance", "wait 0.1");
    }

    /// <summary>
    /// Looked up again on every access instead of cached, so it always resolves against the scene
    /// that the current test's constructor loaded.
    /// </summary>
    static MyIAPManager Manager
    {
        get { return Find("MyIAPManager").GetComponent<MyIAPManager>(); }
    }

    [Fact]
    public void ApprovedCoinPackAddsItsCoins()
    {
        // Approval is set before the click so that the store grants the purchase, and the 0.1 wait
        // lets it finish before the console is read.
        UnityPurchasing.approvePurchases = true;
        Play("click Buy200 Clicked", "wait 0.1");
        Assert.Contains("200 Coins Added", console.ToString());
    }

    [Fact]
    public void ApprovedRemoveAdsRemovesTheBanner()
    {
        UnityPurchasing.approvePurchases = true;
        // The banner is clicked first so that one exists to be destroyed, and the last assert
        // shows that remove_ads alone does not run the unlock-all path.
        Play("click Canvas AdMobBanner", "click RemoveAds Clicked", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Contains("AdMob: banner destroyed", console.ToString());
        Assert.DoesNotContain("Unlock All Purchased", console.ToString());
    }

    [Fact]
    public void ApprovedOtherNonConsumableUnlocksAll()
    {
        UnityPurchasing.approvePurchases = true;
        Manager.BuyProductID("unlock_all");
        Play("wait 0.1");
        Assert.Contains("Unlock All Purchased", console.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Fact]
    public void UnpaidByDefaultGrantsNothing()
    {
        // approvePurchases is not set here, so the test relies on the store declining by default.
        Play("click Buy100 Clicked", "wait 0.1");
        Assert.Contains("purchase of coins_100 declined", console.ToString());
        Assert.DoesNotContain("Coins Added", console.ToString());
    }

    [Fact]
    public void InvalidReceiptGrantsNothing()
    {
        Manager.BuyProductID("coins_100", 100);
        // Feeds a purchase event whose receipt is "forged" straight into ProcessPurchase, and
        // expects receipt validation to reject it without granting coins.
        Manager.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition("coins_100", ProductType.Consumable), "forged")));
        Assert.Contains("Invalid receipt, not unlocking content", console.ToString());
        Assert.DoesNotContain("Coins Added", console.ToString());
    }

    [Fact]
    public void AppleRestoreAsksForTheLastTwoAndGrantsOnlyTheOneAskedLast()
    {
        // Setting the iPhone platform sends restore down the Apple branch, where both ids are
        // requested but only remove_ads is granted.
        Application.platform = RuntimePlatform.IPhonePlayer;
        UnityPurchasing.approvePurchases = true;
        Play("click MyIAPManager RestorePurchases", "wait 0.1");
        Assert.Contains("Purchasing product asychronously: 'unlock_all'", console.ToString());
        Assert.Contains("Purchasing product asychronously: 'remove_ads'", console.ToString());
        Assert.Contains("Remove Ads Purchased", console.ToString());
        Assert.DoesNotContain("Unlock All Purchased", console.ToString());
    }

    [Fact]
    public void RestoreElsewhereIsNotSupported()
    {
        // The platform is left at its default, which restore does not support.
        Play("click MyIAPManager RestorePurchases");
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", console.ToString());
    }

    [Fact]
    public void UnknownProductOrUninitializedStoreOnlyLogs()
    {
        Manager.BuyProductID("no_such_product");
        Play("wait 0.1");
        Assert.Contains("BuyProductID: FAIL. Not purchasing product", console.ToString());

        // A bare component on a new GameObject is never initialized by the scene load, so both the
        // buy and the restore stop at the "Not initialized" check.
        MyIAPManager notStarted = new GameObject("NotStarted").AddComponent<MyIAPManager>();
        notStarted.BuyProductID("coins_100", 100);
        notStarted.RestorePurchases();
        Assert.Contains("BuyProductID FAIL. Not initialized.", console.ToString());
        Assert.Contains("RestorePurchases FAIL. Not initialized.", console.ToString());
        Assert.DoesNotContain("Coins Added", console.ToString());
    }
}
