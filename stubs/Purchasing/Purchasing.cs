// Stand-in for Unity IAP (UnityEngine.Purchasing), only what PurchaseManager calls. The store
// answers unpaid: a product has no receipt and every purchase fails. Only a test's own call may
// put a product id in Owned, which gives that product a receipt.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum PurchaseProcessingResult { Complete, Pending }

	public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, Unknown }

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IExtensionProvider
	{
	}

	public class ProductDefinition
	{
		public string id;
		public ProductType type;
	}

	public class Product
	{
		public ProductDefinition definition;
		/// <summary>
		/// A receipt exists here only for ids in Owned; in Unity IAP it comes from the store's
		/// records.
		/// </summary>
		public bool hasReceipt => StoreStandIn.Owned.Contains (definition.id);
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product> ();

		public Product WithID (string id) => all.Find (p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance () => new StandardPurchasingModule ();
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule module) => new ConfigurationBuilder ();

		public ConfigurationBuilder AddProduct (string id, ProductType type)
		{
			products.all.Add (new Product { definition = new ProductDefinition { id = id, type = type } });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new StoreStandIn (listener, builder.products);
			// OnInitialized arrives inside this call in this stub, whereas Unity IAP answers
			// later, once the store replies.
			listener.OnInitialized (store, store);
		}
	}

	public class StoreStandIn : IStoreController, IExtensionProvider
	{
		public static readonly HashSet<string> Owned = new HashSet<string> ();
		readonly IStoreListener listener;

		internal StoreStandIn (IStoreListener listener, ProductCollection products)
		{
			this.listener = listener;
			this.products = products;
		}

		public ProductCollection products { get; }

		public void InitiatePurchase (Product product)
		{
			// Every purchase is declined here, with no store dialogue; Unity IAP opens the store's
			// purchase flow and calls ProcessPurchase on success.
			Console.WriteLine ("[store] purchase " + product.definition.id + " declined");
			listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
		}
	}
}
