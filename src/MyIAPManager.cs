/*
 * Registers the six product IDs with Unity IAP on Start and grants each purchase that
 * ProcessPurchase confirms. BuyProductID stores the coin amount in a single field before starting
 * the purchase, so the grant uses whatever amount the latest call set. It needs OnInitialized to
 * have supplied the controller first. Purchases are told apart only by matching the confirmed ID
 * against slots 4 and 5, and any other ID counts as a coin pack.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System.Linq;

/// <summary>
/// In-app purchases. purchaseIDController holds the products by slot: 0-3 coin packs, 4 ad
/// removal, 5 every gun. Nothing is granted until the store confirms a purchase.
/// </summary>
public class MyIAPManager : MonoBehaviour, IStoreListener
{
    [System.Serializable]
    public class PurchaseItem
    {
        public string purchaseID;
    }

    public static PurchaseItem[] purchaseIDController =
    {
        new PurchaseItem { purchaseID = "coins_pack_1" },
        new PurchaseItem { purchaseID = "coins_pack_2" },
        new PurchaseItem { purchaseID = "coins_pack_3" },
        new PurchaseItem { purchaseID = "coins_pack_4" },
        new PurchaseItem { purchaseID = "remove_ads" },
        new PurchaseItem { purchaseID = "unlock_all_guns" }
    };

    IStoreController storeController;
    int coinsToAdd;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (PurchaseItem item in purchaseIDController)
        {
            // All six products are registered as Consumable, including ad removal and the gun
            // unlock.
            builder.AddProduct(item.purchaseID, ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// coins is what a coin pack adds once the purchase is confirmed; other products pass 0.
    /// </summary>
    public void BuyProductID(string productId, int coins)
    {
        coinsToAdd = coins;
        storeController.InitiatePurchase(productId);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        string id = args.purchasedProduct.definition.id;
        if (id == purchaseIDController[4].purchaseID)
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
        else if (id == purchaseIDController[5].purchaseID)
        {
            Store store = FindObjectOfType<Store>();
            // Every index of the store's items is marked bought, 0 to 6 for seven guns; this needs
            // a Store in the active scene.
            GameData.Instance.SetPurchasedItemList(Enumerable.Range(0, store.Items.Length).ToArray());
            store.ResetItem();
        }
        else
        {
            GameData.Instance.SetCoins(GameData.Instance.GetCoins() + coinsToAdd);
        }
        // Complete tells the store that the grant is done.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A failure is only logged, and coinsToAdd keeps its value until the next BuyProductID.
        Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
    }
}
