// Stand-in for the Unity IAP billing service (UnityEngine.Purchasing): it answers unpaid. Only a test's own
// call may set StandInStore.pays, and then a purchase is paid. It answers on the next frame. The platform extensions are declared only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing {
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum PurchaseProcessingResult { Complete }
	public enum RestoreTransactionIDState { NotKnown, RestoreFailed }

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider {
		T GetExtension<T>();
	}

	public interface IMicrosoftExtensions { void RestoreTransactions(); }
	public interface IAppleExtensions { void RestoreTransactions(Action<bool> callback); }
	public interface ISamsungAppsExtensions { void RestoreTransactions(Action<bool> callback); }
	public interface IMoolahExtension { void RestoreTransactionID(Action<RestoreTransactionIDState> result); }

	public class ProductDefinition {
		public string id;
		public ProductType type;
	}

	public class ProductMetadata {
		public string localizedPriceString;
	}

	public class Product {
		public ProductDefinition definition;
		public ProductMetadata metadata;
	}

	public class ProductCollection {
		internal List<Product> all;
		public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct;
	}

	public class StandInStore : IStoreController, IExtensionProvider {
		public static bool pays;
		readonly IStoreListener listener;

		public ProductCollection products { get; } = new ProductCollection();

		internal StandInStore(IStoreListener listener, ConfigurationBuilder builder) {
			this.listener = listener;
			var prices = ProductCatalog.LoadDefaultCatalog().allProducts.ToDictionary(i => i.id, i => i.price);
			products.all = builder.products.Select(d => new Product { definition = d, metadata = new ProductMetadata { localizedPriceString = prices.GetValueOrDefault(d.id) } }).ToList();
		}

		public void InitiatePurchase(Product product) => Engine.later.Add(() => {
			if (pays) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		});

		/// <summary>
		/// Always null here, while Unity IAP returns the platform's extension.
		/// </summary>
		public T GetExtension<T>() => default;
	}

	public static class UnityPurchasing {
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			var store = new StandInStore(listener, builder);
			// Calls back at once, inside Initialize; Unity IAP answers later, asynchronously.
			listener.OnInitialized(store, store);
		}
	}
}
