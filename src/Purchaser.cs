/*
 * Connects the game to the store's billing service. Start registers every product in AdsManager's
 * productIds, as consumable or non-consumable, and starts initialization with this object as the
 * listener. Once initialized, the controller is kept and each product's localized price is saved
 * in PlayerPrefs under its id. BuyProductID starts a purchase by list position. A completed
 * purchase is passed by id to AdsManager.PurchaseSuccess and confirmed at once; a failed one is
 * only logged.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    public static Purchaser Instance;

    IStoreController storeController;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (ProductID product in AdsManager.Instance.productIds)
        {
            builder.AddProduct(product.id, product.isConsumable ? ProductType.Consumable : ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// index is the product's position in AdsManager's productIds.
    /// </summary>
    public void BuyProductID(int index)
    {
        // A purchase asked for before OnInitialized has stored the controller is dropped, not
        // queued. An index outside productIds throws IndexOutOfRangeException.
        if (storeController == null)
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            return;
        }
        storeController.InitiatePurchase(AdsManager.Instance.productIds[index].id);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        foreach (Product product in controller.products.all)
        {
            PlayerPrefs.SetString(product.definition.id, product.metadata.localizedPriceString);
        }
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        AdsManager.Instance.PurchaseSuccess(args.purchasedProduct.definition.id);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
    }
}
