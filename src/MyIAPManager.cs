using UnityEngine;

using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

    /// <summary>
    /// Owns the Unity IAP connection and survives scene loads. InAppPurchased finds it by the
    /// object name MyIAPManager.
    /// </summary>
    public class MyIAPManager : MonoBehaviour, IStoreListener
    {

        public static string kProductIDSubscription = "subscription";

        // Apple App Store-specific product identifier for the subscription product.
        [SerializeField]
        private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";

        // Google Play Store-specific product identifier subscription product.
        [SerializeField]
        private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

        private CrossPlatformValidator validator;
        private string m_LastTransationID;
        private string m_LastReceipt;

    private IStoreController controller;
    private IExtensionProvider extensions;
    private string currentPurchaseID;
    private int coinsToAdd;
    /// <summary>
    /// Must be filled before Start runs. Every entry is registered as a product, and
    /// RestorePurchases reads the last two entries.
    /// </summary>
    public static PurchaseID_Controller[] purchaseIDController;
    public static string currentPurchaseIDs;

    public void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        StandardPurchasingModule module = StandardPurchasingModule.Instance();
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);

        var appReceipt = builder.Configure<IAppleConfiguration>().appReceipt;
        var canUseIntro = builder.Configure<IAppleConfiguration>().canMakePayments;

        // A null array throws here, so UnityPurchasing.Initialize is never reached.
        foreach (PurchaseID_Controller ids in purchaseIDController)
        {
            builder.AddProduct(ids.purchaseID, ids.purchaseableType);
        }

        // The subscription has store-specific IDs that map to the shared ID
        // kProductIDSubscription.
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs()
        {
            { kProductNameGooglePlaySubscription, GooglePlay.Name },
            { kProductNameAppleSubscription, MacAppStore.Name }
        });

        // This is asynchronous. Until OnInitialized sets controller and extensions, BuyProductID
        // and RestorePurchases only log and return.
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        this.controller = controller;
        this.extensions = extensions;
        // A restore is requested on every successful start. Restored items come back through
        // ProcessPurchase.
        extensions.GetExtension<IAppleExtensions>().RestoreTransactions((result) =>
        {
            if (result)
                Debug.Log("Result for restoration started is true");
            else
            {
                // No purchases are available to be restored.
            }
        });
    }


        public void OnInitializeFailed(InitializationFailureReason error)
        {
        }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Starts as true, so only an IAPSecurityException marks the receipt invalid. Any other
        // exception leaves this method.
        bool validPurchase = true;

        m_LastTransationID = e.purchasedProduct.transactionID;
        m_LastReceipt = e.purchasedProduct.receipt;

        // Receipts are checked against the Google Play and Apple tangle data and this app's
        // identifier.
        validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
                   AppleTangle.Data(), Application.identifier);

        try
        {
            var result = validator.Validate(e.purchasedProduct.receipt);

            foreach (IPurchaseReceipt productReceipt in result)
            {
                Debug.Log(productReceipt.productID);
                Debug.Log(productReceipt.purchaseDate);
                Debug.Log(productReceipt.transactionID);
            }
        }
        catch (IAPSecurityException)
        {
            Debug.Log("Invalid receipt, not unlocking content");
            validPurchase = false;
        }

        // Every path returns Complete, so the store treats each delivered transaction as finished
        // whether or not content was granted.
        if (validPurchase)
        {
            Debug.Log("Purchase is valid");
            // Content is granted only if the product matches the last ID passed to BuyProductID. A
            // purchase for any other ID grants nothing.
            if (string.Equals(e.purchasedProduct.definition.id, currentPurchaseID, StringComparison.Ordinal))
            {
                Debug.Log("Product Type : " + e.purchasedProduct.definition.type);
                if (e.purchasedProduct.definition.type == ProductType.Consumable)
                {
                    // The coin count comes from the value given to BuyProductID, not from the
                    // product itself.
                    Data.CoinsAddition(coinsToAdd);
                    Debug.Log("Add Coins : " + coinsToAdd);
                }
                else if (e.purchasedProduct.definition.type == ProductType.NonConsumable)
                {
                    // A case-sensitive check: an ID containing "remove" removes ads. Any other
                    // non-consumable unlocks all, which also removes ads.
                    if (e.purchasedProduct.definition.id.Contains("remove")) //Remove Ads Purchased
                    {
                        Debug.Log("Remove Ads Purchased");
                        Data.RemoveAdsPurchased();

                    }
                    else //ALL UNLOCKED Purchased
                    {
                        Data.UnlockAllPurchased();

                    }
                }

                Debug.LogError("Target Purchased Succefully of ID " + e.purchasedProduct.definition.id);
            }
        }
        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;

    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
    }


        public void BuyProductID(string productId, int value = 0)
    {
        // Both are stored before the purchase starts so ProcessPurchase can match the result. A
        // second call before completion replaces them.
        currentPurchaseID = productId;
        coinsToAdd = value;
        Debug.Log("Purchasing id received is " + productId);
        // Start the purchase operation.
        Debug.Log(string.Format("Purchasing product id is {0}", productId));
        if (IsInitialized())
        {
            Product product = controller.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                controller.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

        // Returns whether the Unity Purchasing system has initialized the store data 
        private bool IsInitialized()
        {
            // Only say we are initialized if both the Purchasing references are set.
            return controller != null && extensions != null;
        }


        public void RestorePurchases()
         {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {

            Debug.Log("RestorePurchases started ...");
            
            // Fetch the Apple store-specific subsystem.
            var apple = extensions.GetExtension<IAppleExtensions>();
            
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                // Needs at least two entries. Both purchases pass 0 coins, and the second call
                // replaces the currentPurchaseID set by the first.
                BuyProductID(purchaseIDController[purchaseIDController.Length - 1].purchaseID, 0);
                BuyProductID(purchaseIDController[purchaseIDController.Length - 2].purchaseID, 0);
            });
        }
        else {
             Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
}
