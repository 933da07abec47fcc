// Stand-in for Unity IAP (UnityEngine.Purchasing) and the app store behind it. It answers unpaid:
// a purchase is declined and a restore finds nothing. Only a test's own call may set
// Store.approvePurchases or add to Store.owned. The host fills Store.catalog (title, description
// and price of what the store sells); initialization fails when none of the products is in it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        public static readonly Dictionary<string, ProductMetadata> catalog = new Dictionary<string, ProductMetadata>();
        public static readonly HashSet<string> owned = new HashSet<string>();
        public static bool approvePurchases;

        public static void Reset()
        {
            catalog.Clear();
            owned.Clear();
            approvePurchases = false;
        }
    }

    public enum ProductType { NonConsumable }
    public enum InitializationFailureReason { NoProductsAvailable }
    public enum PurchaseFailureReason { UserCancelled, ProductUnavailable }
    public enum PurchaseProcessingResult { Complete }

    public class ProductMetadata
    {
        public ProductMetadata(string title, string description, string price)
        {
            localizedTitle = title;
            localizedDescription = description;
            localizedPriceString = price;
        }

        public string localizedTitle { get; }
        public string localizedDescription { get; }
        public string localizedPriceString { get; }
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id) => this.id = id;

        public string id { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        /// <summary>
        /// Always true here, whatever the catalog holds; in Unity IAP the value comes from the
        /// store's listing.
        /// </summary>
        public bool availableToPurchase => true;
        public bool hasReceipt => Store.owned.Contains(definition.id);
    }

    public class ProductCollection
    {
        private readonly List<Product> all;

        internal ProductCollection(List<Product> all) => this.all = all;

        public Product WithID(string id) => all.FirstOrDefault(product => product.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) => purchasedProduct = product;

        public Product purchasedProduct { get; }
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        /// <summary>
        /// The module argument is ignored here; in Unity IAP it selects the store the builder
        /// configures.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The product type is dropped here; Unity IAP keeps it on the product definition.
            products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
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
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            List<Product> products = builder.products.Where(definition => Store.catalog.ContainsKey(definition.id))
                .Select(definition => new Product(definition, Store.catalog[definition.id])).ToList();
            if (products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            var controller = new StoreController(listener, new ProductCollection(products), products);
            // Here OnInitialized runs inside the Initialize call itself; in Unity IAP the store
            // answers later, asynchronously.
            listener.OnInitialized(controller, controller);
        }

        private class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;
            private readonly List<Product> all;

            public StoreController(IStoreListener listener, ProductCollection products, List<Product> all)
            {
                this.listener = listener;
                this.products = products;
                this.all = all;
            }

            public ProductCollection products { get; }

            public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                if (product == null)
                {
                    listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                }
                else if (Store.approvePurchases)
                {
                    Store.owned.Add(productId);
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
                }
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                foreach (Product product in all.Where(product => product.hasReceipt))
                {
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                callback(true);
            }
        }
    }
}
