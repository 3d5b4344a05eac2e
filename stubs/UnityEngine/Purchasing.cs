// Stand-in for Unity Purchasing (the billing service): the store holds the builder's products and
// answers unpaid, so every purchase ends in OnPurchaseFailed with PaymentDeclined. Only a test's
// own call to ApproveNextPurchase lets one purchase through to ProcessPurchase.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PaymentDeclined }

    public enum InitializationFailureReason { PurchasingUnavailable }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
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
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        /// <summary>
        /// This is always true here. In Unity it follows the store's answer for the product.
        /// </summary>
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> ids = new Dictionary<string, string>();

        public void Add(string id, string store) => ids[store] = id;

        public IEnumerator GetEnumerator() => ids.GetEnumerator();
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

        public void AddProduct(string id, ProductType type) =>
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } });

        // This store is neither Apple's nor Google's, so the general id stands.
        public void AddProduct(string id, ProductType type, IDs storeIDs) => AddProduct(id, type);
    }

    public static class UnityPurchasing
    {
        static bool approveNext;

        // For tests only: the next purchase is paid.
        public static void ApproveNextPurchase() => approveNext = true;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Console.WriteLine("Store: " + builder.products.all.Count + " products ready");
            Store store = new Store { listener = listener, products = builder.products };
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }

            public void InitiatePurchase(Product product)
            {
                if (!approveNext)
                {
                    Console.WriteLine("Store: payment for " + product.definition.id + " declined");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                approveNext = false;
                Console.WriteLine("Store: payment for " + product.definition.id + " approved");
                // The returned result is dropped, so Pending changes nothing here. In Unity a
                // pending purchase stays open until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }

            // No Apple extensions on this platform.
            public T GetExtension<T>() where T : IStoreExtension => default;
        }
    }
}
