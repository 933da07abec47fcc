/*
 * Handles a single remove-ads product through Unity IAP. Start builds the store configuration and
 * begins initialization; the controller and extension provider arrive later through OnInitialized.
 * Buying and restoring both send their outcomes to ShowResult, which runs GameController's result
 * coroutine with a localized message from GameTranslations. The isRestoring flag is set by
 * whichever of BuyNonConsumable or RestorePurchases ran last, and it decides whether
 * ProcessPurchase reports a purchase or a restore.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The remove-ads in-app purchase. Unity IAP is initialized at Start with the one non-consumable
/// product; the store's answers are handed to GameController.ShowPurchaseResult. A purchase or a
/// restore of the product is stored in ZPlayerPrefs "PurchasedIAP", which CheckForIAP reads.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    public static string kProductIDNonConsumable = "remove_ads";

    private IStoreController m_StoreController;
    private IExtensionProvider m_StoreExtensionProvider;
    private GameController gameController;
    private GameTranslations gameTranslations;
    private bool isRestoring;

    void Start()
    {
        // Both are read from this same GameObject, so GameController and GameTranslations must be
        // attached alongside Purchaser.
        gameController = GetComponent<GameController>();
        gameTranslations = GetComponent<GameTranslations>();
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public bool IsInitialized()
    {
        // Both stay null until OnInitialized runs, and remain null if initialization fails.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public bool IsProductAvailableForPurchase()
    {
        Product product = IsInitialized() ? m_StoreController.products.WithID(kProductIDNonConsumable) : null;
        return product != null && product.availableToPurchase;
    }

    //Title, description and price, as the store has them
    public string[] GetProductDescriptionAndCost(string productId)
    {
        // There is no IsInitialized check here. Callers must wait until IsInitialized is true and
        // pass an id the store configured, or WithID gives null.
        ProductMetadata metadata = m_StoreController.products.WithID(productId).metadata;
        return new string[] { metadata.localizedTitle, metadata.localizedDescription, metadata.localizedPriceString };
    }

    public void BuyNonConsumable()
    {
        // Cleared so that a ProcessPurchase raised by this purchase shows purchaseSuccessful
        // rather than restoreSuccessful.
        isRestoring = false;
        if (IsProductAvailableForPurchase())
        {
            m_StoreController.InitiatePurchase(kProductIDNonConsumable);
        }
        else
        {
            ShowResult(false, gameTranslations.purchaseUnsuccessful);
        }
    }

    //An owned product comes back through ProcessPurchase; a restore that finds nothing is a failure
    public void RestorePurchases()
    {
        isRestoring = true;
        if (!IsInitialized())
        {
            ShowResult(false, gameTranslations.purchaseUnsuccessful);
            return;
        }
        m_StoreExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(result =>
        {
            // A restore that reports success but leaves the product without a receipt still counts
            // as a failure. When the product is owned, success is shown by ProcessPurchase
            // instead, so this callback shows nothing.
            if (!result || !m_StoreController.products.WithID(kProductIDNonConsumable).hasReceipt)
            {
                ShowResult(false, gameTranslations.purchaseUnsuccessful);
            }
        });
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Purchasing failed to initialize: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (args.purchasedProduct.definition.id == kProductIDNonConsumable)
        {
            // Other product ids store nothing and show nothing, but are still marked Complete
            // below.
            ZPlayerPrefs.SetInt("PurchasedIAP", 1);
            ShowResult(true, isRestoring ? gameTranslations.restoreSuccessful : gameTranslations.purchaseSuccessful);
        }
        // Complete tells the store the purchase is finished, so it is not delivered to
        // ProcessPurchase again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase failed: " + failureReason);
        ShowResult(false, gameTranslations.purchaseUnsuccessful);
    }

    private void ShowResult(bool isSuccessful, string resultString)
    {
        // ShowPurchaseResult is a coroutine, so it needs a MonoBehaviour to run on; gameController
        // hosts it.
        gameController.StartCoroutine(gameController.ShowPurchaseResult(isSuccessful, resultString));
    }
}
