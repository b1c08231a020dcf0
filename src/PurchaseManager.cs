using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The game's store, through Unity IAP. Its products are the store items of the item data (the
/// coin and energy packs and the VIP subscriptions), listed at their price labels; the store's
/// prices then come back in the products. Ready once the store answers; bError and errorMessage
/// tell why it is not. A purchase answers its callback once, paid or not.
/// </summary>
public class PurchaseManager : Manager<PurchaseManager>, IStoreListener {
	public bool bError;
	public string errorMessage;

	public Product[] AllProducts { get; private set; }

	StoreController controller;
	Action<bool, Product> purchaseCallback;

	void Start() {
		ContentSettings.LoadAllItemsData(false);
		ConfigurationBuilder builder = new ConfigurationBuilder();
		foreach (ItemTypeData item in ContentSettings.GetItemsData(ShopCategoryType.COIN).Values) {
			builder.AddProduct(item.Id, item.Category == "VIP" ? ProductType.Subscription : ProductType.Consumable,
				decimal.Parse(item.PriceLabel.TrimStart('$'), CultureInfo.InvariantCulture));
		}
		UnityPurchasing.Initialize(this, builder);
	}

	public bool IsInitialized() {
		return controller != null;
	}

	public Product FindById(string productId) {
		return controller == null ? null : controller.WithID(productId);
	}

	public void MakePurchase(string productId, Action<bool, Product> callback) {
		purchaseCallback = callback;
		controller.InitiatePurchase(productId);
	}

	public void OnInitialized(StoreController storeController) {
		controller = storeController;
		AllProducts = controller.all.ToArray();
		bError = false;
	}

	public void OnInitializeFailed(InitializationFailureReason error) {
		bError = true;
		errorMessage = error.ToString();
	}

	public void OnPurchased(Product product) {
		Answer(true, product);
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
		Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
		Answer(false, product);
	}

	void Answer(bool bSuccess, Product product) {
		Action<bool, Product> callback = purchaseCallback;
		purchaseCallback = null;
		if (callback != null) callback(bSuccess, product);
	}
}
