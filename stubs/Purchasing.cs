// Stand-in for Unity IAP (UnityEngine.Purchasing), only what MyIAPManager uses. There is no store
// here: every purchase is answered unpaid on the next frame, unless a test's own call to
// UnityPurchasing.ApproveForTest lets it through. A second purchase while one is pending fails.
namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable, ExistingPurchasePending }

    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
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
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly HashSet<string> products = new HashSet<string>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static bool approve;

        /// <summary>For tests only: lets purchases through instead of answering them unpaid.</summary>
        public static void ApproveForTest(bool approvePurchases) => approve = approvePurchases;

        /// <summary>
        /// Calls OnInitialized at once, inside Initialize, with null extensions; Unity IAP reports
        /// initialization later and passes a non-null IExtensionProvider.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) =>
            listener.OnInitialized(new Controller { listener = listener, products = builder.products }, null);

        class Controller : IStoreController
        {
            public IStoreListener listener;
            public HashSet<string> products;
            bool pending;

            public void InitiatePurchase(string productId)
            {
                var product = new Product { definition = new ProductDefinition { id = productId } };
                if (pending || !products.Contains(productId))
                {
                    listener.OnPurchaseFailed(product, pending ? PurchaseFailureReason.ExistingPurchasePending : PurchaseFailureReason.ProductUnavailable);
                    return;
                }
                pending = true;
                Engine.nextFrame.Add(() =>
                {
                    pending = false;
                    // The result of ProcessPurchase is ignored here; in Unity IAP a Pending result
                    // keeps the transaction open until ConfirmPendingPurchase is called.
                    if (approve) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                    else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                });
            }
        }
    }
}
