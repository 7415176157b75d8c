// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service, not rebuilt. It answers unpaid:
// Initialize reports the products added to the builder; a purchase never takes money and is reported
// failed on a later frame; a restore succeeds with nothing restored. It has no switch to "paid".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum FakeStoreUIMode { StandardUser }
    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { UserCancelled, PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class StandardPurchasingModule
    {
        public FakeStoreUIMode useFakeStoreUIMode { get; set; }
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> ids = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) ids[s] = id; }
        public IEnumerator GetEnumerator() => ids.GetEnumerator();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        /// <summary>
        /// The type and store IDs are ignored, whereas Unity's builder keeps them for the store.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new Product(id));
            return this;
        }
    }

    public class ProductDefinition { public string id { get; internal set; } }
    /// <summary>
    /// The price text stays empty, unlike Unity, which fills it from the store.
    /// </summary>
    public class ProductMetadata { public string localizedPriceString { get; internal set; } = ""; }

    public class Product
    {
        internal Product(string id) { definition = new ProductDefinition { id = id }; }
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        public string receipt => null;
    }

    public class ProductCollection
    {
        internal List<Product> all;
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; }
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

    public interface IStoreExtension { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener, products = new ProductCollection { all = builder.products } };
            // Calls OnInitialized before Initialize returns, whereas Unity answers later, once the
            // store has replied.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            internal IStoreListener listener;
            public ProductCollection products { get; internal set; }
            Action<Product> deferred;

            // No money is taken: the store reports the purchase failed on a later frame.
            public void InitiatePurchase(Product product) =>
                Engine.Later(0, () => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));

            /// <summary>
            /// Returns the store itself, so only IAppleExtensions works here and any other T throws
            /// InvalidCastException; Unity gives each extension type its own object.
            /// </summary>
            public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
            public void RestoreTransactions(Action<bool> callback) => callback(true);
            /// <summary>
            /// The listener is kept but never called, whereas Unity calls it for deferred
            /// purchases.
            /// </summary>
            public void RegisterPurchaseDeferredListener(Action<Product> callback) => deferred = callback;
        }
    }
}
