// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service that can't run here. It answers
// unpaid: every InitiatePurchase ends in the listener's OnPurchaseFailed and RestoreTransactions
// restores nothing. A purchase completes only where a test itself calls ProcessPurchase.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, ProductUnavailable, UserCancelled, Unknown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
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

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class ProductMetadata
    {
        public decimal localizedPrice;
        public string isoCurrencyCode;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase = true;

        public Product(string id, decimal price = 0, string isoCurrencyCode = "USD")
        {
            definition = new ProductDefinition { id = id, storeSpecificId = id };
            metadata = new ProductMetadata { localizedPrice = price, isoCurrencyCode = isoCurrencyCode };
        }
    }

    public class ProductCollection
    {
        List<Product> all;
        public ProductCollection(List<Product> all) { this.all = all; }

        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal List<Product> products = new List<Product>();

        // The stand-in store's own price list, in USD; an id it does not list costs 0.99.
        static Dictionary<string, decimal> prices = new Dictionary<string, decimal>
        {
            { "coins_pack1", 0.99m }, { "coins_pack2", 1.99m }, { "coins_pack3", 2.99m }, { "coins_pack4", 4.99m },
            { "no_ads", 1.99m }, { "no_ads_forever", 3.99m }, { "unlock_all", 5.99m },
        };

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        /// <summary>
        /// The product type is dropped, so every product here is alike, unlike Unity IAP, where the
        /// type is kept in the product's definition.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            decimal price;
            products.Add(new Product(id, prices.TryGetValue(id, out price) ? price : 0.99m));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Debug.Log("Store: " + builder.products.Count + " products offered");
            UnpaidStore store = new UnpaidStore { listener = listener, products = new ProductCollection(builder.products) };
            // OnInitialized is called at once, inside Initialize, unlike Unity IAP, which calls it
            // later, once the store has answered.
            listener.OnInitialized(store, store);
        }
    }

    class UnpaidStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        public IStoreListener listener;
        public ProductCollection products { get; set; }

        public void InitiatePurchase(Product product)
        {
            Debug.Log("Store: payment for '" + product.definition.id + "' declined");
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(IStoreExtension)this; }

        public void RestoreTransactions(Action<bool> callback)
        {
            Debug.Log("Store: no purchases to restore");
            callback(true);
        }
    }
}
