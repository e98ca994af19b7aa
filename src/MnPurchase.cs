/*
 * Wraps Unity IAP: on Awake it builds a store configuration from the default product catalog,
 * adding per-store ids where a product lists them, and initializes purchasing with itself as the
 * listener. Purchase and restore requests are guarded by in-progress flags that the success and
 * fail handlers clear, and each outcome is broadcast through static events. A request made before
 * initialization retries initialization and reports failure at once. After a successful
 * initialization, purchases are restored automatically when autoRestore is set.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;

public class MnPurchase : Singleton<MnPurchase>, IStoreListener {
	/// <summary>
	/// Assigned in OnInitialized; Purchase and Restore reach them only once isInited is true.
	/// </summary>
	static IStoreController storeController;
	static IExtensionProvider extensionProvider;
	ProductCatalog catalog;
	bool isInited;
	/// <summary>
	/// Set while initialization is pending, so repeated Init calls do not start a second
	/// initialization.
	/// </summary>
	bool inInit;
	[NonSerialized]
	public bool inPurchase;
	[NonSerialized]
	public bool inRestore;

	public bool autoRestore = true;

	/// <summary>
	/// Each event starts with an empty delegate, so it can be invoked without a null check even
	/// with no subscribers.
	/// </summary>
	public static event Action onInitSuccess = delegate {};
	public static event Action onInitFail = delegate {};
	public static event Action onPurchaseSuccess = delegate {};
	public static event Action onPurchaseFail = delegate {};
	public static event Action onRestoreSuccess = delegate {};
	public static event Action onRestoreFail = delegate {};

	void Awake() {
		Init();
	}

	void Init() {
		if (isInited) {
			return;
		}
		
		if (inInit) {
			return;
		}
		
		inInit = true;
		Debug.Log("Init: MnPurchase");
		catalog = ProductCatalog.LoadDefaultCatalog();
		var module = StandardPurchasingModule.Instance();
		module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
		var builder = ConfigurationBuilder.Instance(module);
		foreach (var item in catalog.allProducts) {
			if (item.allStoreIDs.Count > 0) {
				var ids = new IDs();
				
				foreach (var storeID in item.allStoreIDs) {
					// Maps each store-specific product id to the store it belongs to.
					ids.Add(storeID.id, new string[] { storeID.store });
				}
				
				builder.AddProduct(item.id, item.type, ids);
			}
			else {
				builder.AddProduct(item.id, item.type);
			}
		}

		UnityPurchasing.Initialize(this, builder);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		Debug.Log("OnInitialized: PASS");
		storeController = controller;
		extensionProvider = extensions;
		
		OnInitSuccess();
	}
	
	public void OnInitializeFailed(InitializationFailureReason error) {
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
		OnInitFail();
	}

	/// <summary>
	/// Every delivered purchase is reported as a success and returned as Complete, telling Unity
	/// IAP it needs no further processing.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
		Debug.Log("ProcessPurchase: " + args.purchasedProduct.definition.id);
		
		OnPurchaseSuccess();
		
		return PurchaseProcessingResult.Complete;
	}
	
	public void OnPurchaseFailed(Product product, PurchaseFailureReason productFailureReason) {
		Debug.Log("OnPurchaseFailed: " + product.definition.id);
		Debug.Log(productFailureReason);

		OnPurchaseFail();
	}

	void OnInitSuccess() {
		Debug.Log("OnInitSuccess");
		isInited = true;
		onInitSuccess();
		inInit = false;
		
		if (autoRestore) {
			Restore();
		}
	}
	
	void OnInitFail() {
		Debug.Log("OnInitFail");
		isInited = false;
		onInitFail();
		inInit = false;
	}
	
	void OnPurchaseSuccess() {
		Debug.Log("OnPurchaseSuccess");
		onPurchaseSuccess();
		inPurchase = false;
	}
	
	void OnPurchaseFail() {
		Debug.Log("OnPurchaseFail");
		onPurchaseFail();
		inPurchase = false;
	}
	
	void OnRestoreSuccess(bool value) {
		Debug.Log("OnRestoreSuccess");
		Debug.Log("RestorePurchases continuing: " + value + ". If no further messages, no purchases available to restore.");
		onRestoreSuccess();
		inRestore = false;
	}
	
	void OnRestoreFail() {
		Debug.Log("OnRestoreFail");
		onRestoreFail();
		inRestore = false;
	}
	
	public void Purchase(string key) {
		if (inPurchase) {
			return;
		}
		
		inPurchase = true;
		// The guard flag is set before this check and OnPurchaseFail clears it, so a failed
		// attempt does not block later ones.
		if (!isInited) {
			Debug.Log("BuyProductID FAIL. Not initialized.");
			Init();
			OnPurchaseFail();
			return;
		}

		var product = storeController.products.WithID(key);

		if (product != null) {
			Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
			// The flag stays set until the store calls ProcessPurchase or OnPurchaseFailed.
			storeController.InitiatePurchase(product);
		}
		else {
			Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			Debug.Log(key);
			OnPurchaseFail();
		}
	}
	
	public void Restore() {
		if (inRestore) {
			return;
		}
		
		inRestore = true;
		if (!isInited) {
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			Init();
			OnRestoreFail();
			return;
		}
		
		Debug.Log("RestorePurchases started");
		
		// Picks the restore call by platform and Android store; unsupported platforms fail
		// immediately.
		if (Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerARM) {
			extensionProvider.GetExtension<IMicrosoftExtensions>().RestoreTransactions();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS) {
			extensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(OnRestoreSuccess);
		}
		else if (Application.platform == RuntimePlatform.Android && StandardPurchasingModule.Instance().androidStore == AndroidStore.SamsungApps) {
			extensionProvider.GetExtension<ISamsungAppsExtensions>().RestoreTransactions(OnRestoreSuccess);
		}
		else if (Application.platform == RuntimePlatform.Android && StandardPurchasingModule.Instance().androidStore == AndroidStore.CloudMoolah) {
			// CloudMoolah reports a state rather than a bool; any state other than RestoreFailed
			// and NotKnown is passed on as true.
			extensionProvider.GetExtension<IMoolahExtension>().RestoreTransactionID((restoreTransactionIDState) => {
				OnRestoreSuccess(restoreTransactionIDState != RestoreTransactionIDState.RestoreFailed
				                 && restoreTransactionIDState != RestoreTransactionIDState.NotKnown);
			});
		}
		else {
			Debug.LogWarning(Application.platform.ToString() + " is not a supported platform for the Codeless IAP restore button");
			OnRestoreFail();
		}
	}
	
	/// <summary>
	/// Reads straight from the store controller, so it needs initialization to have completed.
	/// </summary>
	public Product GetProduct(string key) {
		return storeController.products.WithID(key);
	}
}
