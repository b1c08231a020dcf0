using System;
using UnityEngine.Purchasing;

/// <summary>
/// The game's store: its products with their prices, and purchases.
/// </summary>
public class PurchaseManager : Manager<PurchaseManager> {
	public bool bError;
	public string errorMessage;

	public Product[] AllProducts { get; set; }

	public bool IsInitialized() {
		throw new System.NotImplementedException("skeleton");
	}

	public Product FindById(string productId) {
		throw new System.NotImplementedException("skeleton");
	}

	public void MakePurchase(string productId, Action<bool, Product> callback) {
		throw new System.NotImplementedException("skeleton");
	}
}
