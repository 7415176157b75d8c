/*
 * Wraps Unity IAP for one non-consumable product with the internal id "No Ads". Awake registers it
 * and starts initialization, and OnInitialized stores the controller that Buy and RestorePurchases
 * depend on. Other code reaches this component through the static buy, restorePurchases and
 * crossPurchase delegates, which are bound only while it is enabled. Buy raises a static
 * in-progress flag that ProcessPurchase or OnPurchaseFailed lowers, and results fan out through
 * the purchaseComplete and purchaseFail events.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using Object = UnityEngine.Object;

public class IAP : MonoBehaviour, IStoreListener
{
    public static IAP instance;
    public static bool isInitialized = false;
    public static bool isRestorePurchases = false;
    public static IStoreController m_Controller;
    public static IAppleExtensions m_AppleExtensions;

    public delegate void PurchaseComplete(string idPurchase);

    /// <summary>
    /// Starts as an empty delegate, so raising the event with no subscribers does not throw.
    /// </summary>
    public static event PurchaseComplete purchaseComplete = delegate(string idPurchase) { };

    public delegate void PurchaseFail(string idPurchase);

    public static event PurchaseFail purchaseFail = delegate(string idPurchase) { };

    /// <summary>
    /// Null until OnEnable binds it, so invoking any of these three while no IAP component is
    /// enabled throws.
    /// </summary>
    public static Action<string> buy;
    public static Action restorePurchases;
    public static Action crossPurchase;

    /// <summary>
    /// Shared through a static field, so a second Buy is ignored while this is true. Either store
    /// callback clears it.
    /// </summary>
    public static bool m_PurchaseInProgress;

    public delegate void PurchaseInProgress(bool isProgress);

    public static event PurchaseInProgress purchaseInProgress = delegate(bool isProgress) { };

    private string bundle = string.Empty;
    private Selectable m_InteractableSelectable;

    void Awake ()
    {
        instance = this;

        StandardPurchasingModule module = StandardPurchasingModule.Instance ();
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        ConfigurationBuilder builder = ConfigurationBuilder.Instance (module);

        bundle = Application.identifier;
        // The App Store id is the app identifier plus ".noads", and Google Play uses a fixed id.
        // Buy and ProcessPurchase use only the internal id.
        builder.AddProduct ("No Ads", ProductType.NonConsumable, new IDs { { bundle + ".noads", AppleAppStore.Name }, { "no_ads", GooglePlay.Name } });

        UnityPurchasing.Initialize (this, builder);
    }

    private void OnEnable ()
    {
        // Both an ad cross click and IAP.crossPurchase lead to the same "No Ads" purchase.
        AMEvents.Ad.CrossClicked += CrossPurchase;
        crossPurchase += CrossPurchase;

        buy += Buy;
        restorePurchases += RestorePurchases;
    }

    private void OnDisable ()
    {
        AMEvents.Ad.CrossClicked -= CrossPurchase;
        crossPurchase -= CrossPurchase;

        buy -= Buy;
        restorePurchases -= RestorePurchases;
    }

    public void Buy (string idPurchase)
    {
        // When offline or before OnInitialized has run, the shared message is shown and no
        // purchase starts.
        if(InternetChecker.isInternet && isInitialized)
        {
            if(m_PurchaseInProgress)
            {
                return;
            }

            // The purchase starts before the flag is set, and the flag then blocks repeat calls
            // until the store answers.
            Product product = m_Controller.products.WithID (idPurchase);
            m_Controller.InitiatePurchase (product);

            m_PurchaseInProgress = true;
            purchaseInProgress (m_PurchaseInProgress);
        }
        else
        {
            InternetCheckerMessageManager.Instance.ShowMessage ();
        }
    }

    public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
    {
        m_Controller = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions> ();
        // Deferred purchases are only logged, so the in-progress flag stays set until a later
        // store callback.
        m_AppleExtensions.RegisterPurchaseDeferredListener (OnDeferred);

        isInitialized = true;
        Debug.Log ("isInitialized " + isInitialized);
    }

    public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
    {
        Debug.Log ("Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log ("Receipt: " + e.purchasedProduct.receipt);

                m_PurchaseInProgress = false;
                purchaseInProgress (m_PurchaseInProgress);

        // Only "No Ads" turns the banner off, but every product id reaches purchaseComplete and
        // analytics.
        if(e.purchasedProduct.definition.id == "No Ads")
        {
            AMEvents.Ad.Banner.DisableAd ();
        }

        purchaseComplete (e.purchasedProduct.definition.id);
        AnalytiAll.EventManager.InappPurchaseCompleted (e.purchasedProduct.definition.id);
        // Complete tells the store the purchase is fully handled, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed (Product item, PurchaseFailureReason r)
    {
        Debug.Log ("Purchase failed: " + item.definition.id);
        Debug.Log (r);

        // Cancellations are logged to analytics apart from other reasons. Both cases then raise
        // purchaseFail and show an interstitial.
        if(r == PurchaseFailureReason.UserCancelled)
        {
            AnalytiAll.EventManager.InappPurchaseCancelled (item.definition.id);
        }
        else
        {
            AnalytiAll.EventManager.InappPurchaseFailed (item.definition.id);
        }

        purchaseFail (item.definition.id);
        AMEvents.Ad.Interstitial.Show ();

                m_PurchaseInProgress = false;
                purchaseInProgress (m_PurchaseInProgress);
    }

    public void OnInitializeFailed (InitializationFailureReason error)
    {
        isInitialized = false;
        print ("isInitialized " + isInitialized);

        Debug.Log ("Billing failed to initialize!");
        switch(error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError ("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.Log ("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.Log ("No products available for purchase!");
                break;
        }
    }

    public void CrossPurchase ()
    {
        if(InternetChecker.isInternet && isInitialized)
        {
            Buy ("No Ads");
        }
        else
        {
            InternetCheckerMessageManager.Instance.ShowMessage ();
        }
    }

    private void RestorePurchases ()
    {
        if(InternetChecker.isInternet && isInitialized)
        {
            // Set for the duration of the restore. OnTransactionsRestored clears it whatever the
            // outcome.
            isRestorePurchases = true;
            m_AppleExtensions.RestoreTransactions (OnTransactionsRestored);
        }
        else
        {
            InternetCheckerMessageManager.Instance.ShowMessage ();
        }
    }

    public static void OnTransactionsRestored (bool success)
    {
        AnalytiAll.EventManager.InappPurchaseRestored (success);

        isRestorePurchases = false;
        Debug.Log ("Transactions restored.");
    }

    private void OnDeferred (Product item)
    {
        Debug.Log ("Purchase deferred: " + item.definition.id);
    }
}
