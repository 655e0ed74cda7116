/*
 * Sets up the store with one non-consumable product at Start and keeps the controller it passes
 * back. Until OnInitialized arrives, CheckIAP_Status and BuyNonConsumable return early. Ownership
 * reaches GM_Script.instance.No_AdsIAPOwned in two ways: CheckIAP_Status reads the product's
 * receipt, and ProcessPurchase sets it when this product's purchase completes and then saves the
 * options.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the no-ads product through the store; ExitScript finds it on "PM".
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener {

	public const string kProductIDNoAds = "no_ads";

	private IStoreController m_StoreController;

	void Start () {
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct (kProductIDNoAds, ProductType.NonConsumable);
		UnityPurchasing.Initialize (this, builder);
	}

	// A receipt for the product means it is owned.
	public void CheckIAP_Status () {
		if (m_StoreController == null) return;

		Product product = m_StoreController.products.WithID (kProductIDNoAds);
		// The flag is only ever set to 1 here; a product without a receipt leaves it as it was.
		if (product != null && product.hasReceipt) {
			GM_Script.instance.No_AdsIAPOwned = 1;
		}
	}

	public void BuyNonConsumable () {
		if (m_StoreController == null) {
			Debug.Log ("BuyNonConsumable FAIL. Not initialized.");
			return;
		}

		Product product = m_StoreController.products.WithID (kProductIDNoAds);
		if (product != null) {
			m_StoreController.InitiatePurchase (product);
		}
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		m_StoreController = controller;
	}

	public void OnInitializeFailed (InitializationFailureReason error) {
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args) {
		if (args.purchasedProduct.definition.id == kProductIDNoAds) {
			GM_Script.instance.No_AdsIAPOwned = 1;
			GM_Script.instance.SaveOptions ();
		}
		// Complete is returned for every product, this one or any other, so the store counts each
		// purchase as finished.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason) {
		Debug.Log ("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
	}
}
