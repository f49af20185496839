/*
 * Registers each serialized IAP_Item id as a non-consumable product with Unity IAP and keeps the
 * resulting store controller and extension provider in static fields, so initialization happens at
 * most once per run. When initialization succeeds, OnInitialized copies each product's receipt
 * state into its item and gives the item a link back here. Item buttons then call Buy, and the
 * store reports a finished sale through ProcessPurchase. ProcessPurchase marks the item bought,
 * refreshes its shop entry through IAP_Item.UpdateIAP, and plays the purchase script through
 * OnceMessageSystem.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These are static, so every IAPManager instance shares them and they survive scene loads.
    /// Both stay null until OnInitialized runs, and IsInitialized is true only when both are set.
    /// </summary>
    private static IStoreController _controller = null;
    private static IExtensionProvider _provider = null;

    public static bool IsInitialized
    {
        get { return !ReferenceEquals(_controller, null) && !ReferenceEquals(_provider, null); }
    }

    [SerializeField] IAP_Item[] _items = null;

    #region IAP init

    void Awake()
    {
        if (ReferenceEquals(_controller, null))
        {
            InitIAP();
        }
    }

    void InitIAP()
    {
        if (IsInitialized)
        {
            return;
        }

        var buildModule = StandardPurchasingModule.Instance();
        var configBuilder = ConfigurationBuilder.Instance(buildModule);

        // Each id registered here is looked up again in OnInitialized, Buy and ProcessPurchase, so
        // an item's id must match a store product id.
        for (int i = 0; i < _items.Length; ++i)
        {
            configBuilder.AddProduct(_items[i].Id, ProductType.NonConsumable);
        }

        // Initialization is asynchronous. The result arrives later through OnInitialized or
        // OnInitializeFailed, and until then IsInitialized stays false.
        UnityPurchasing.Initialize(this,configBuilder);
    }
    #endregion

    #region PurchaseEvent

    /// <summary>
    /// Does nothing when the store is not initialized, when the id is unknown (WithID yields null),
    /// or when the product is not available to purchase. The result comes back later through
    /// ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    public void Buy(string id)
    {
        if (IsInitialized)
        {
            var product = _controller.products.WithID(id);

            if (!ReferenceEquals(product, null) && product.availableToPurchase)
            {
                _controller.InitiatePurchase(product);
            }
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized)
        {
            return;
        }

        // Transactions are restored only on iOS and macOS players; on every other platform the
        // call has no effect.
        if (Application.platform.Equals(RuntimePlatform.IPhonePlayer) ||
            Application.platform.Equals(RuntimePlatform.OSXPlayer))
        {
            IAppleExtensions AppleProvider = _provider.GetExtension<IAppleExtensions>();
            AppleProvider.RestoreTransactions((result) => { });
        }
    }

    /// <summary>
    /// Stores the controller and provider first, because IsInitialized and Buy depend on them.
    /// Then, for each item, the product's hasReceipt decides its bought flag.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        _controller = controller;
        _provider = extensions;

        int hasReceipt = 0;

        for (int i = 0; i < _items.Length; ++i)
        {
            var result = _controller.products.WithID(_items[i].Id).hasReceipt;

            if (result)
            {
                ++hasReceipt;
            }

            _items[i].SetBuy(result);
            _items[i].SetIAPManager(this);
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
    }

    public void Refresh()
    {
        int hasReceipt = 0;

        for (int i = 0; i < _items.Length; ++i)
        {
            var result = _controller.products.WithID(_items[i].Id).hasReceipt;

            if (result)
            {
                ++hasReceipt;
            }
        }

        OnceMessageSystem.Instance.ExecuteScript(new BuyEventText());
    }

    /// <summary>
    /// The item update runs only on Android and iPhone players. Every path returns Complete, so the
    /// store treats each purchase as finished even when no item matches the product id.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        if (Application.platform.Equals(RuntimePlatform.Android) ||
            Application.platform.Equals(RuntimePlatform.IPhonePlayer))
        {
            for (int i = 0; i < _items.Length; ++i)
            {
                if (_items[i].Id.Equals(e.purchasedProduct.definition.id))
                {
                    _items[i].SetBuy(true);
                    _items[i].UpdateIAP();
                    Refresh();
                    return PurchaseProcessingResult.Complete;
                }
            }
        }

        return PurchaseProcessingResult.Complete;
    }
    #endregion
}
