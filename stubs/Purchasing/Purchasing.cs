// Billing stand-in for Unity IAP (UnityEngine.Purchasing): the store initialises with the
// products the game configures, and every purchase is answered unpaid (OnPurchaseFailed).
// Only a test's own call to StandardPurchasingModule.PayNextPurchaseForTest makes the next
// purchase succeed. Written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly List<KeyValuePair<string, string>> ids = new List<KeyValuePair<string, string>>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) ids.Add(new KeyValuePair<string, string>(s, id)); }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return ids.GetEnumerator(); }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
        public string localizedTitle { get; internal set; }
        public string localizedDescription { get; internal set; }
        public string isoCurrencyCode { get; internal set; }
        public decimal localizedPrice { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public bool availableToPurchase { get; internal set; }
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> list = new List<Product>();
        public Product WithID(string id) { return list.FirstOrDefault(p => p.definition.id == id); }
        public Product[] all { get { return list.ToArray(); } }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        internal static string paidReceipt;

        public static StandardPurchasingModule Instance() { return instance; }

        /// <summary>For tests only: the next purchase is paid, with this receipt.</summary>
        public static void PayNextPurchaseForTest(string receipt) { paidReceipt = receipt; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        ConfigurationBuilder() { }
        /// <summary>
        /// Both modules are ignored here, whereas Unity IAP builds its store from them.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type) { return AddProduct(id, type, null); }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // The IDs table is ignored, so the store-specific id is the product id, whereas Unity
            // IAP takes it from the IDs entry for the running store.
            products.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            internal IStoreListener listener;
            readonly ProductCollection collection = new ProductCollection();
            public ProductCollection products { get { return collection; } }

            public void InitiatePurchase(string productId) { InitiatePurchase(collection.WithID(productId)); }

            public void InitiatePurchase(Product product)
            {
                string receipt = StandardPurchasingModule.paidReceipt;
                StandardPurchasingModule.paidReceipt = null;
                if (receipt == null)
                {
                    Debug.Log("[store] " + product.definition.id + ": unpaid");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                Debug.Log("[store] " + product.definition.id + ": paid");
                product.receipt = receipt;
                product.transactionID = Guid.NewGuid().ToString();
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }

            public void ConfirmPendingPurchase(Product product) { }
            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
            /// <summary>
            /// The callback is answered true at once and no purchase is replayed, whereas an Apple
            /// restore calls ProcessPurchase again for each restored product.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) { callback(true); }
        }

        /// <summary>The store answers with the configured products, priced by their diamond count.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener };
            foreach (var d in builder.products)
            {
                string digits = new string(d.id.TakeWhile(char.IsDigit).ToArray());
                // Unity IAP reads prices from the store, but here the id's leading digits set
                // them: "150..." gives 150 / 15 = 10, minus 0.01, so 9.99; "5..." rounds to 0, and
                // the resulting -0.01 is raised to 0.99.
                decimal price = digits.Length > 0 ? Math.Round(int.Parse(digits) / 15m, 0) - 0.01m : 0.99m;
                if (price < 0.99m) price = 0.99m;
                store.products.list.Add(new Product
                {
                    definition = d,
                    availableToPurchase = true,
                    metadata = new ProductMetadata { isoCurrencyCode = "USD", localizedPrice = price, localizedPriceString = "$" + price, localizedTitle = d.id, localizedDescription = d.id }
                });
            }
            // The listener is called before Initialize returns, while Unity IAP answers
            // asynchronously.
            listener.OnInitialized(store, store);
        }
    }
}
