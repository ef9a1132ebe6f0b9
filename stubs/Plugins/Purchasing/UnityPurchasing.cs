// Stand-in for Unity IAP (UnityEngine.Purchasing, in-app billing service): a store that answers unpaid: no product is owned and every purchase fails. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PurchasingUnavailable }

    public interface IPurchasingModule { }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }

    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class ProductMetadata
    {
        public string localizedPriceString = "";
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata = new ProductMetadata();
        public bool availableToPurchase = true;
        public bool hasReceipt { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> lista = new List<Product>();
        public Product WithID(string id) { return lista.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> produtos = new List<ProductDefinition>();

        /// <summary>
        /// Both module arguments are ignored here, while in Unity IAP the module decides which
        /// store backend is used.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            produtos.Add(new ProductDefinition { id = id, storeSpecificId = id });
            return this;
        }
    }

    // Test switch: only a test's own code sets it; nothing in the game or the player does. While false (always, in play)
    // every purchase ends in OnPurchaseFailed; when true a purchase ends in ProcessPurchase with a receipt.
    public static class StandInBilling
    {
        public static bool TestAnswersPaid;
    }

    public static class UnityPurchasing
    {
        class Loja : IStoreController, IExtensionProvider, IAppleExtensions
        {
            public IStoreListener ouvinte;
            public ProductCollection products { get; } = new ProductCollection();

            /// <summary>
            /// Unlike Unity IAP, which passes the purchase to the platform store and its UI, this
            /// stub shows nothing and answers through PluginMainLoop.Post, going only by
            /// StandInBilling.
            /// </summary>
            public void InitiatePurchase(Product product)
            {
                PluginMainLoop.Post(() =>
                {
                    if (!StandInBilling.TestAnswersPaid) { ouvinte.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable); return; }
                    product.hasReceipt = true;
                    ouvinte.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                });
            }

            public T GetExtension<T>() where T : IStoreExtension { return this is T t ? t : default(T); }

            // nothing was bought before, so nothing is restored
            public void RestoreTransactions(Action<bool> callback) { PluginMainLoop.Post(() => callback(true)); }
        }

        // Answers in the next frame with OnInitialized: every product listed, none owned.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Initialization here never fails, so OnInitializeFailed is never called, whereas
            // Unity IAP calls it when purchasing is unavailable.
            var loja = new Loja { ouvinte = listener };
            foreach (ProductDefinition d in builder.produtos)
                loja.products.lista.Add(new Product { definition = d });
            PluginMainLoop.Post(() => listener.OnInitialized(loja, loja));
        }
    }
}
