// Stand-in for Unity IAP billing (UnityEngine.Purchasing): charges nobody and declines every purchase.
// Only a test's own call may make it approve (UnityPurchasing.approvePurchases).
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, UserCancelled }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public interface IExtensionProvider { }

	public interface IStoreController {
		void InitiatePurchase (string productId);
	}

	public interface IStoreListener {
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public class ProductDefinition {
		public string id;
	}

	public class Product {
		public ProductDefinition definition;
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct;
	}

	public class StandardPurchasingModule {
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class ConfigurationBuilder {
		internal readonly List<string> products = new List<string> ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule module) { return new ConfigurationBuilder (); }

		public ConfigurationBuilder AddProduct (string id, ProductType type) {
			products.Add (id);
			return this;
		}
	}

	public static class UnityPurchasing {
		public static bool approvePurchases;

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder) {
			// Calls OnInitialized at once with a null extension provider, unlike Unity IAP, which
			// initializes asynchronously and passes a provider.
			listener.OnInitialized (new Store { listener = listener, products = builder.products }, null);
		}

		class Store : IStoreController {
			public IStoreListener listener;
			public List<string> products;

			public void InitiatePurchase (string productId) {
				var product = new Product { definition = new ProductDefinition { id = productId } };
				if (!products.Contains (productId)) {
					listener.OnPurchaseFailed (product, PurchaseFailureReason.PurchasingUnavailable);
				} else if (approvePurchases) {
					// The returned result is ignored, so Pending never keeps the purchase open as
					// it would in Unity IAP.
					listener.ProcessPurchase (new PurchaseEventArgs { purchasedProduct = product });
				} else {
					listener.OnPurchaseFailed (product, PurchaseFailureReason.UserCancelled);
				}
			}
		}
	}
}
