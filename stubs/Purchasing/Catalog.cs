// Stand-in for Unity IAP's product catalog and configuration (UnityEngine.Purchasing): the catalog is read
// from Resources/IAPProductCatalog.json beside the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine.Purchasing {
	public enum ProductType { Consumable, NonConsumable }
	public enum FakeStoreUIMode { Default, StandardUser }
	public enum AndroidStore { NotSpecified, SamsungApps, CloudMoolah }

	public class StoreID {
		public string store { get; set; }
		public string id { get; set; }
	}

	public class ProductCatalogItem {
		public string id { get; set; }
		public ProductType type { get; set; }
		public string price { get; set; }
		public List<StoreID> allStoreIDs { get; set; } = new List<StoreID>();
	}

	public class ProductCatalog {
		public List<ProductCatalogItem> allProducts { get; set; }

		public static ProductCatalog LoadDefaultCatalog() => JsonSerializer.Deserialize<ProductCatalog>(
			File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "IAPProductCatalog.json")),
			new JsonSerializerOptions { Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() } });
	}

	public class StandardPurchasingModule {
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public FakeStoreUIMode useFakeStoreUIMode;
		public AndroidStore androidStore;
		public static StandardPurchasingModule Instance() => instance;
	}

	public class IDs : Dictionary<string, string> {
		public void Add(string id, string[] stores) {
			foreach (var store in stores) this[store] = id;
		}
	}

	public class ConfigurationBuilder {
		internal List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

		/// <summary>
		/// Ignores storeIDs; Unity IAP maps them to per-store product ids.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs = null) {
			products.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}
}
