/*
 * Sets up Unity in-app purchasing for two products and hands completed purchases to IAPmanager.
 * The products are a non-consumable that removes ads and a consumable coin pack. Start calls
 * InitializePurchasing, which registers both products and starts initialization without waiting
 * for it; the store then calls OnInitialized, which fills the two static references that
 * IsInitialized checks. BuyNoAds and Buy10000Coins go through BuyProductID, and the store answers
 * through ProcessPurchase or OnPurchaseFailed. The store references are static, so they outlive
 * this component, and later instances skip initialization.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;


using System;
using UnityEngine;
using UnityEngine.Purchasing;
using Facebook.Unity;


using UnityEngine.UI;
using DevToDev;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener {
    private static IStoreController m_StoreController; // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    public static string PRODUCT_NO_ADS = "no_ads";
    public static string PRODUCT_BUY_10000_COINS = "10000_coins";
    public static Purchaser Instance { get; set; }
    private static Action<bool> qw;
    private void Awake()
    {
        // The first instance to wake keeps the Instance slot; later instances leave it pointing at
        // the first one.
        if (Instance == null) {
            Instance = this;
        }
    }
    /// <summary>
    /// Only the static controller is checked, so a Purchaser created after a successful
    /// initialization does not start another one.
    /// </summary>
    void Start() {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null) {
            // Begin to configure our connection to Purchasing.
            InitializePurchasing();
        }
    }
    public void InitializePurchasing() {
        if (IsInitialized()) {
            return;
        }
        // The ids must match those set up in the store. The coin pack is Consumable so it can be
        // bought again, while no_ads is NonConsumable so it is owned once.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(PRODUCT_NO_ADS, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_BUY_10000_COINS, ProductType.Consumable);
        // This returns at once, and the outcome arrives later through OnInitialized or
        // OnInitializeFailed; buy calls made before then only log a failure.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized() {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyNoAds() {
        BuyProductID(PRODUCT_NO_ADS);
    }

    public void Buy10000Coins() {
        BuyProductID(PRODUCT_BUY_10000_COINS);
    }

    /// <summary>
    /// Not being ready, or an unknown or unavailable id, ends in a log message, not an exception. A
    /// started purchase finishes later in ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    void BuyProductID(string productId) {
        if (IsInitialized()) {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase) {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }
    public void RestorePurchases() {
        if (!IsInitialized()) {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        // Only iPhone and macOS players can restore. Restored purchases come back through
        // ProcessPurchase, and the callback only reports whether the restore request succeeded.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer) {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result +
                    ". If no further messages, no purchases available to restore.");
            });
        } else {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
    /// <summary>
    /// After both fields are set here, IsInitialized becomes true and BuyProductID and
    /// RestorePurchases stop failing.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error) {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
        // The ids are compared ordinally, so the case must match exactly.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_NO_ADS, StringComparison.Ordinal)) {
            IAPmanager.Instance.NoAds();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_BUY_10000_COINS, StringComparison.Ordinal)) {
            IAPmanager.Instance.Add10000Coins();
        }
        else {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned for every id, including unrecognized ones, so the store treats each
        // transaction as finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
