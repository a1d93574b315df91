using UnityEngine;
using UnityEngine.Purchasing;

using System;

// Deriving from IStoreListener allows this class to
// receive callbacks from the various initiate and complete
// purchasing functions
public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Records what kind of purchase is pending, because ProcessPurchase only matches the product
    /// id and needs this value to decide what to grant.
    /// </summary>
    enum IAPIDs
    {
        isturbo,
        isthreeTrucks,
        iscoins,
        isgems
    }

    /// <summary>
    /// Overwritten by each Buy method with the requested id. ProcessPurchase grants items only when
    /// the purchased id equals the latest request; any other id falls to the unrecognized branch,
    /// which is still returned as Complete.
    /// </summary>
    public static string kProductIDConsumable = "points6800dcp";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";

    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.telnotra.dieselchallengepro";

    // Unity IAP Objects
    private static IStoreController m_StoreController;
    /// <summary>
    /// Static, so the store connection survives when this component is recreated; Start only
    /// initializes while it is null.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider;
    /// <summary>
    /// Captured when the purchase is requested and applied later in the asynchronous
    /// ProcessPurchase callback.
    /// </summary>
    int amountToAdd;
    GameData Truck_data;

    float spendingAmount;
    public string sku_ID;
    bool isWater;
    IAPIDs _selectedIAPS;
  
    string _transactionid;


    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct("points3100ddrp", ProductType.Consumable, new IDs(){
            { "points3100ddrp", GooglePlay.Name },
        });

        builder.AddProduct("points6800ddrp", ProductType.Consumable, new IDs(){
            { "points6800ddrp", GooglePlay.Name }
        });

        builder.AddProduct("points16300ddrp", ProductType.Consumable, new IDs(){
            { "points16300ddrp", GooglePlay.Name },
        });

        builder.AddProduct("points34500ddrp", ProductType.Consumable, new IDs(){
            { "points34500ddrp", GooglePlay.Name }
        });
		
        builder.AddProduct("points85000ddrp", ProductType.Consumable, new IDs(){
            { "points85000ddrp", GooglePlay.Name }
        });

         builder.AddProduct("ddrp25gems", ProductType.Consumable, new IDs(){
            { "ddrp25gems", GooglePlay.Name }
        });

        builder.AddProduct("ddrp150gems", ProductType.Consumable, new IDs(){
            { "ddrp150gems", GooglePlay.Name }
        });

        // Registers one consumable per truck id listed in ShopInventory, so ShopInventory.Instance
        // must exist before this runs.
        foreach(string item in ShopInventory.Instance.TruckIAP)
        {
            builder.AddProduct(item, ProductType.Consumable, new IDs(){
            { item, GooglePlay.Name }});
        }

        builder.AddProduct("3truckdealddrp", ProductType.Consumable, new IDs(){
            { "3truckdealddrp", GooglePlay.Name }
        });

        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs(){
            { kProductNameAppleSubscription, AppleAppStore.Name },
            { kProductNameGooglePlaySubscription, GooglePlay.Name },
        });

        // The subscription product uses store-specific IDs, so the Product ID can differ between
        // Apple and Google stores. The game uses the general kProductIDSubscription handle; the
        // store-specific IDs are only referenced here.

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
       
       
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyConsumable()
    {
        // The product id, amount and price come from the current message box, and the gems flag
        // chooses between adding gems and adding coins.
        kProductIDConsumable = Message.instance.PointsId;
        sku_ID = kProductIDConsumable;
        amountToAdd = Message.instance.amount;
        spendingAmount = Message.instance.usdd;
        if (!Message.instance.gems)
        {
            _selectedIAPS = IAPIDs.iscoins;
        }
        else
        {
            _selectedIAPS = IAPIDs.isgems;
        }

        Debug.Log("Product id of " +kProductIDConsumable+" is initialized to get"+amountToAdd+" Amount");

       
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
        // The box closes as soon as the request is sent, before the store reports success or
        // failure.
        Message.instance.CloseMessageBox();
    }


    public void BuyNonConsumable()
    {
        // Stored in kProductIDConsumable so that ProcessPurchase's first branch matches the turbo
        // purchase and dispatches on _selectedIAPS.
        kProductIDConsumable = ShopInventory.Instance.TurboIAp;
        sku_ID = kProductIDConsumable;
        _selectedIAPS = IAPIDs.isturbo;
        // Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
    }
    public void BuyThreeTruck()
    {
        // Same id as the consumable registered in InitializePurchasing.
        kProductIDConsumable = "3truckdealddrp";
        sku_ID = kProductIDConsumable;
        _selectedIAPS = IAPIDs.isthreeTrucks;
        // Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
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
            // ... report the fact Purchasing has not succeeded initializing yet.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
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
            // We are not running on an Apple device. No work is necessary to restore purchases.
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


    /// <summary>
    /// Leaves the store references null, so later purchases and restores only log that purchasing
    /// is not initialized.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Returning Complete tells Unity IAP the purchase is consumed, so it is not delivered again at
    /// the next launch.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
        {
            // Grants according to the kind recorded by the Buy method, not according to the
            // purchased id itself.
            switch (_selectedIAPS)
            {
                case IAPIDs.iscoins:
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                    ShopInventory.Instance.AddAmount(amountToAdd);
                    break;
                case IAPIDs.isturbo:
                    ShopInventory.Instance.UpgradeTurboLevel();
                    break;
                case IAPIDs.isthreeTrucks:
                    TruckShop.Instance.Buy3Trucks();
                    break;
                case IAPIDs.isgems:
                    ShopInventory.Instance.AddGems(amountToAdd);
                    break;
            }

            // The price is read from Message at callback time, not from the spendingAmount
            // captured when the purchase was requested.
            FacebookMAnager.Instance.softpurchase(kProductIDConsumable, Message.instance.usdd);
        }
        // Or ... a non-consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Or ... a subscription product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Or ... an unknown product has been purchased by this user.
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
