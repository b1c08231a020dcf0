// Stands in for Unity IAP (UnityEngine.Purchasing) and the app store behind it: it lists the products
// the game registers, with their prices, and answers every purchase unpaid (failed). Only a test's own
// call to UnityPurchasing.SetPaidForTest(true) makes purchases go through.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, Subscription }
	public enum InitializationFailureReason { NoProductsAvailable }
	public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }

	public class ProductDefinition
	{
		public string id;
	}

	public class ProductMetadata
	{
		public string localizedPriceString;
	}

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata;
	}

	public class ConfigurationBuilder
	{
		internal readonly List<Product> products = new List<Product>();

		/// <summary>Registers a product with the price the store lists it at (in US dollars).</summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, decimal price) {
			products.Add(new Product {
				definition = new ProductDefinition { id = id },
				metadata = new ProductMetadata { localizedPriceString = "$" + price.ToString("0.00", CultureInfo.InvariantCulture) }
			});
			return this;
		}
	}

	public interface IStoreListener
	{
		void OnInitialized(StoreController controller);
		void OnInitializeFailed(InitializationFailureReason error);
		void OnPurchased(Product product);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class StoreController
	{
		readonly IStoreListener listener;
		public readonly List<Product> all;

		internal StoreController(IStoreListener listener, List<Product> products) {
			this.listener = listener;
			all = products;
		}

		public Product WithID(string id) {
			return all.Find(p => p.definition.id == id);
		}

		public void InitiatePurchase(string productId) {
			Product p = WithID(productId);
			if (p == null) {
				listener.OnPurchaseFailed(new Product { definition = new ProductDefinition { id = productId } }, PurchaseFailureReason.ProductUnavailable);
			} else if (!UnityPurchasing.paid) {
				Console.WriteLine("[Store] purchase of " + productId + " not paid");
				listener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
			} else {
				Console.WriteLine("[Store] purchase of " + productId + " paid");
				listener.OnPurchased(p);
			}
		}
	}

	public static class UnityPurchasing
	{
		internal static bool paid;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			if (builder.products.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
			else listener.OnInitialized(new StoreController(listener, new List<Product>(builder.products)));
		}

		/// <summary>For tests only: makes the store take payment (true) or decline it (false).</summary>
		public static void SetPaidForTest(bool isPaid) {
			paid = isPaid;
		}
	}
}
