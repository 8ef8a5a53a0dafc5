using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener. The controller and extension provider are static, so they outlive this
/// component and are shared by every instance; Start initializes only while no controller exists.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Mutable static: BuyConsumable overwrites it with the selected pack, and ProcessPurchase
    /// matches against whatever it holds when the callback arrives.
    /// </summary>
    public static string kProductIDConsumable = "points6800dcp";


    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";


    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.IxtaVel.DieselHillClimb";

    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider;
    /// <summary>
    /// Set by the last BuyConsumable call and credited in ProcessPurchase, so it must still hold
    /// that purchase's amount when the store responds.
    /// </summary>
    int amountToAdd;
    GameData Truck_data;
 

    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {

        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Consumable pack IDs registered with the store; Message.PointsId must equal one of these
        // or BuyProductID finds no product.
        builder.AddProduct("38000coindhc", ProductType.Consumable, new IDs { { "38000coindhc", GooglePlay.Name } });
        builder.AddProduct("98000coinsdhc", ProductType.Consumable, new IDs { { "98000coinsdhc", GooglePlay.Name } });
        builder.AddProduct("193000coinsdhc", ProductType.Consumable, new IDs { { "193000coinsdhc", GooglePlay.Name } });
        builder.AddProduct("395000coinsdhc", ProductType.Consumable, new IDs { { "395000coinsdhc", GooglePlay.Name } });
        builder.AddProduct("1195000coinsdhc", ProductType.Consumable, new IDs { { "1195000coinsdhc", GooglePlay.Name } });
        // ShopInventory's singleton must exist before this runs; each truck ID is registered as a
        // non-consumable.
        foreach (string i in MonoSingleton<ShopInventory>.Instance.TruckIAP)
		{
            builder.AddProduct(i, ProductType.NonConsumable, new IDs { {i, GooglePlay.Name} });
        }
      
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs(){
                { kProductNameAppleSubscription, AppleAppStore.Name },
                { kProductNameGooglePlaySubscription, GooglePlay.Name },
            });
    
        // Asynchronous; the result arrives in OnInitialized or OnInitializeFailed, and purchases
        // fail with "Not initialized" until then.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Both references are assigned only in OnInitialized.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    public void BuyConsumable()
    {
        // Product ID and amount are read from Message at purchase time, not fixed at startup.
        kProductIDConsumable = MonoSingleton<Message>.Instance.PointsId;
        amountToAdd = MonoSingleton<Message>.Instance.amount;
        Debug.Log("Product id of "+kProductIDConsumable+" is initialized to get" +amountToAdd+" Amount");
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
    }


    public void BuyNonConsumable()
	{
        // Overwrites the non-consumable ID that ProcessPurchase checks, so this ID is the only
        // non-consumable it routes to the turbo upgrade.
        kProductIDNonConsumable = MonoSingleton<ShopInventory>.Instance.TurboIAp;
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDNonConsumable);
    }


    public void BuySubscription()
    {
        // Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        // Notice how we use the general product identifier in spite of this ID being mapped to
        // custom store-specific identifiers above.
        BuyProductID(kProductIDSubscription);
    }


    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }
    public void RestorePurchases()
    {
        // Restoring needs a finished initialization and runs only on iPhone or macOS players;
        // elsewhere it only logs.
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");

            return;
        }

        // Purchases may be restored only in iOS or macOS.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    // 
    // --- IStoreListener
    //


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Only the IDs held in the three static fields at callback time are matched, using ordinal
        // comparison. Any other product, including TruckIAP IDs unless equal to the current
        // non-consumable ID, is logged as unrecognized.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, System.StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            MonoSingleton<ShopInventory>.Instance.AddAmount(amountToAdd);
        }


        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, System.StringComparison.Ordinal))
        {
            MonoSingleton<ShopInventory>.Instance.UpgradeTurboHighLevel();
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, System.StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }

        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned for every product, including unrecognized ones, so the store treats
        // each transaction as finished and does not deliver it again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific ID, which can differ from the general ID used when buying.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
