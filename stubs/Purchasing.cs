// Stand-in for the engine's billing service (UnityEngine.Purchasing), only the members Purchaser calls.
// Its store sells the products of its price list (a store's catalogue) and answers every purchase
// unpaid; only tests set answerPaid to have it answered paid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
    }

    public class ProductCollection
    {
        public Product[] all;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static bool answerPaid;

        static readonly Dictionary<string, string> priceList = new Dictionary<string, string>
        {
            { "com.example.stuntdriving.noads", "$1.99" }, { "com.example.stuntdriving.unlockall", "$4.99" },
            { "com.example.stuntdriving.cash10000", "$0.99" }, { "com.example.stuntdriving.cash30000", "$1.99" },
            { "com.example.stuntdriving.cash50000", "$2.99" }, { "com.example.stuntdriving.cash100000", "$4.99" },
            { "com.example.stuntdriving.cash200000", "$7.99" }, { "com.example.stuntdriving.cash350000", "$9.99" },
            { "com.example.stuntdriving.weekendoffer", "$2.49" }, { "com.example.stuntdriving.bunchofsix", "$3.99" }
        };

        /// <summary>
        /// Here OnInitialized is called at once, inside this call, with only the ids on the price
        /// list. The real service answers later, asynchronously.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            List<Product> sold = builder.products.FindAll(p => priceList.ContainsKey(p.definition.id));
            sold.ForEach(p => p.metadata = new ProductMetadata { localizedPriceString = priceList[p.definition.id] });
            Store store = new Store { listener = listener, products = new ProductCollection { all = sold.ToArray() } };
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener listener;
            public ProductCollection products { get; internal set; }

            /// <summary>
            /// The value ProcessPurchase returns is dropped here, so a Pending answer is never
            /// delivered again. The real service keeps such a purchase pending until it is
            /// confirmed.
            /// </summary>
            public void InitiatePurchase(string productId)
            {
                Product product = System.Array.Find(products.all, p => p.definition.id == productId);
                if (product == null)
                    listener.OnPurchaseFailed(new Product { definition = new ProductDefinition { id = productId } }, PurchaseFailureReason.ProductUnavailable);
                else if (answerPaid)
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
