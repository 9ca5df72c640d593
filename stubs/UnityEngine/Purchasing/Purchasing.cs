// Stand-in for Unity IAP (UnityEngine.Purchasing): a plain billing stand-in. It lists the products with the prices
// of StoreListing and answers unpaid: every purchase fails through OnPurchaseFailed. Only a test's own call to the
// listener's ProcessPurchase completes one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

    /// <summary>The prices the store would list for each product id, set by whoever runs the store.</summary>
    public static class StoreListing
    {
        public static readonly Dictionary<string, decimal> prices = new Dictionary<string, decimal>();
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class IDs : IEnumerable
    {
        readonly List<string> ids = new List<string>();

        public void Add(string id, params string[] stores) => ids.Add(id);
        public IEnumerator GetEnumerator() => ids.GetEnumerator();
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> products = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(id);
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class ProductMetadata
    {
        public decimal localizedPrice;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
    }

    public class ProductCollection
    {
        public Product[] all;
        public Product WithID(string id) => all.FirstOrDefault(product => product.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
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

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public static class UnityPurchasing
    {
        internal static Store store;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            store = new Store(listener, builder.products.Select(id => new Product
            {
                definition = new ProductDefinition { id = id, storeSpecificId = id },
                metadata = new ProductMetadata { localizedPrice = StoreListing.prices.TryGetValue(id, out var price) ? price : 0m }
            }).ToArray());
            listener.OnInitialized(store, store);
        }
    }

    class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener listener;

        public Store(IStoreListener listener, Product[] products)
        {
            this.listener = listener;
            this.products = new ProductCollection { all = products };
        }

        public ProductCollection products { get; }

        /// <summary>Nothing is paid here, so the purchase fails.</summary>
        public void InitiatePurchase(string productId)
        {
            var product = products.WithID(productId);
            Debug.Log("Store: purchase of " + productId + " is not paid");
            listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.PurchasingUnavailable : PurchaseFailureReason.PaymentDeclined);
        }

        public T GetExtension<T>() where T : IStoreExtension => (T) (object) this;

        /// <summary>Nothing was ever paid, so there is nothing to restore.</summary>
        public void RestoreTransactions(Action<bool> callback) => callback(true);
    }

    /// <summary>A button that starts the purchase of its product when clicked.</summary>
    public class IAPButton : Button
    {
        public enum ButtonType { Purchase }

        public ButtonType buttonType;
        public string productId;

        public IAPButton()
        {
            onClick.AddListener(() => UnityPurchasing.store?.InitiatePurchase(productId));
        }
    }
}
