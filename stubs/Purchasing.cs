// Stand-in for Unity IAP (UnityEngine.Purchasing, UnityEngine.Purchasing.Security): a billing
// service that no real store backs. It registers the products it is given and answers a frame
// later, as a store does. Every purchase is declined unless a test's own call sets
// UnityPurchasing.approvePurchases; an approved purchase carries a receipt that only this
// stand-in's validator accepts. The tangles hold no key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Security;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IStoreConfiguration
    {
    }

    public interface IAppleConfiguration : IStoreConfiguration
    {
        string appReceipt { get; }
        bool canMakePayments { get; }
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; }
        public ProductType type { get; }
    }

    public class Product
    {
        public Product(ProductDefinition definition, string receipt = null)
        {
            this.definition = definition;
            this.receipt = receipt;
        }

        public ProductDefinition definition { get; }
        /// <summary>
        /// Fixed true here; in Unity IAP it depends on what the store reported for the product.
        /// </summary>
        public bool availableToPurchase
        {
            get { return true; }
        }
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> ids = new Dictionary<string, string>();

        public void Add(string id, string store)
        {
            ids[store] = id;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return ids.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public static class MacAppStore
    {
        public const string Name = "MacAppStore";
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder : IAppleConfiguration
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// Always null here; on Apple platforms Unity IAP gives the app's receipt.
        /// </summary>
        public string appReceipt
        {
            get { return null; }
        }

        /// <summary>
        /// Fixed true here; Unity IAP reports whether the device allows payments.
        /// </summary>
        public bool canMakePayments
        {
            get { return true; }
        }

        public T Configure<T>() where T : IStoreConfiguration
        {
            return (T)(object)this;
        }

        public void AddProduct(string id, ProductType type, IDs storeIDs = null)
        {
            // storeIDs is ignored here; Unity IAP maps the product to each store's own ID with it.
            products.all.Add(new Product(new ProductDefinition(id, type)));
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Off: every purchase is declined. Only a test sets it.
        /// </summary>
        public static bool approvePurchases;

        internal static readonly Dictionary<string, IPurchaseReceipt> issued = new Dictionary<string, IPurchaseReceipt>();

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            GameObject gameObject = new GameObject("UnityPurchasing");
            Object.DontDestroyOnLoad(gameObject);
            Store store = gameObject.AddComponent<Store>();
            store.listener = listener;
            store.products = builder.products;
            store.answers.Enqueue(() => listener.OnInitialized(store, store));
        }
    }

    internal class Store : MonoBehaviour, IStoreController, IExtensionProvider, IAppleExtensions
    {
        internal IStoreListener listener;
        internal readonly Queue<Action> answers = new Queue<Action>();

        public ProductCollection products { get; internal set; }

        public void InitiatePurchase(Product product)
        {
            if (!UnityPurchasing.approvePurchases)
            {
                Debug.Log("Store: purchase of " + product.definition.id + " declined");
                answers.Enqueue(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
                return;
            }
            PurchaseReceipt receipt = new PurchaseReceipt { productID = product.definition.id, purchaseDate = DateTime.UtcNow, transactionID = Guid.NewGuid().ToString() };
            product.transactionID = receipt.transactionID;
            product.receipt = "receipt:" + receipt.transactionID;
            UnityPurchasing.issued[product.receipt] = receipt;
            // ProcessPurchase's result is dropped here, so Pending leads nowhere; in Unity IAP a
            // pending purchase waits for ConfirmPendingPurchase.
            answers.Enqueue(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(object)this;
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            // Reports success a frame later without replaying any purchase; Unity IAP sends
            // ProcessPurchase again for restored products.
            answers.Enqueue(() => callback(true));
        }

        void Update()
        {
            for (int count = answers.Count; count > 0; count--)
                answers.Dequeue()();
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }

    internal class PurchaseReceipt : IPurchaseReceipt
    {
        public string productID { get; set; }
        public DateTime purchaseDate { get; set; }
        public string transactionID { get; set; }
    }

    public class IAPSecurityException : Exception
    {
    }

    public class CrossPlatformValidator
    {
        /// <summary>
        /// The keys and bundle ID are ignored; Unity IAP's validator checks receipt signatures with
        /// them.
        /// </summary>
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            if (unityIAPReceipt == null || !UnityPurchasing.issued.TryGetValue(unityIAPReceipt, out IPurchaseReceipt receipt))
                throw new IAPSecurityException();
            return new[] { receipt };
        }
    }

    public static class GooglePlayTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }

    public static class AppleTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }
}
