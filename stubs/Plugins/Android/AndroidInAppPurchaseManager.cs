// Stand-in for the Android plug-in's Google Play billing: set-up succeeds, there is no store to pay or price anything.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager> {
	// Android billing response codes.
	private const int RESULT_OK = 0;
	private const int RESULT_ITEM_UNAVAILABLE = 4;
	private const int RESULT_ERROR = 6;
	private const int RESULT_ITEM_NOT_OWNED = 8;

	public static event Action<BillingResult> ActionBillingSetupFinished = delegate { };
	public static event Action<BillingResult> ActionRetrieveProducsFinished = delegate { };
	public static event Action<BillingResult> ActionProductPurchased = delegate { };
	public static event Action<BillingResult> ActionProductConsumed = delegate { };

	// For tests only: purchases are paid.
	public static bool TestPurchasesPaid = false;
	// For tests only: the localized price of each product the store knows (SKU -> price).
	public static Dictionary<string, string> TestPrices = new Dictionary<string, string>();

	private List<string> products = new List<string>();
	private List<string> owned = new List<string>();
	private AndroidInventory _inventory = new AndroidInventory();

	public AndroidInventory inventory {
		get { return _inventory; }
	}

	public void addProduct(string sku) {
		if (!products.Contains(sku)) {
			products.Add(sku);
		}
	}

	public void LoadStore() {
		RaiseLater(() => ActionBillingSetupFinished(new BillingResult(true, RESULT_OK, "Setup successful.", null)));
	}

	// Succeeds only when a price is known for every added product.
	public void retrieveProducDetails() {
		List<string> missing = new List<string>();
		foreach (string sku in products) {
			if (!TestPrices.ContainsKey(sku)) {
				missing.Add(sku);
			}
		}
		BillingResult result;
		if (missing.Count == 0) {
			foreach (string sku in products) {
				_inventory.SetProduct(sku, new GoogleProductTemplate(TestPrices[sku]));
			}
			result = new BillingResult(true, RESULT_OK, "Product details retrieved.", null);
		} else {
			result = new BillingResult(false, RESULT_ITEM_UNAVAILABLE, "No store on this device: no details for " + string.Join(", ", missing.ToArray()) + ".", null);
		}
		RaiseLater(() => ActionRetrieveProducsFinished(result));
	}

	/// <summary>
	/// Unlike Google Play billing, no purchase screen appears. The outcome comes only from
	/// TestPurchasesPaid, and a paid SKU is kept as owned here until it is consumed.
	/// </summary>
	public void purchase(string sku) {
		Debug.Log("[Billing] purchase " + sku + (TestPurchasesPaid ? ": paid" : ": not paid"));
		StartCoroutine(Purchase(new GooglePurchaseTemplate(sku), TestPurchasesPaid));
	}

	private IEnumerator Purchase(GooglePurchaseTemplate purchase, bool paid) {
		yield return null;
		if (!paid) {
			ActionProductPurchased(new BillingResult(false, RESULT_ERROR, "The purchase of " + purchase.SKU + " was not paid.", purchase));
			yield break;
		}
		owned.Add(purchase.SKU);
		ActionProductPurchased(new BillingResult(true, RESULT_OK, "Purchase successful.", purchase));
	}

	// Answers on a later frame; only a product that was sold and not yet consumed can be consumed.
	public void consume(string sku) {
		GooglePurchaseTemplate purchase = new GooglePurchaseTemplate(sku);
		BillingResult result = owned.Remove(sku)
			? new BillingResult(true, RESULT_OK, "Consume successful.", purchase)
			: new BillingResult(false, RESULT_ITEM_NOT_OWNED, sku + " is not owned.", purchase);
		RaiseLater(() => ActionProductConsumed(result));
	}
}

public class BillingResult {
	public bool isSuccess;
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	public BillingResult(bool isSuccess, int response, string message, GooglePurchaseTemplate purchase) {
		this.isSuccess = isSuccess;
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}
}

public class GooglePurchaseTemplate {
	public string SKU { get; private set; }

	public GooglePurchaseTemplate(string sku) {
		SKU = sku;
	}
}

public class AndroidInventory {
	private Dictionary<string, GoogleProductTemplate> products = new Dictionary<string, GoogleProductTemplate>();

	// Null for a product whose details were not retrieved.
	public GoogleProductTemplate GetProductDetails(string sku) {
		GoogleProductTemplate product;
		products.TryGetValue(sku, out product);
		return product;
	}

	internal void SetProduct(string sku, GoogleProductTemplate product) {
		products[sku] = product;
	}
}

public class GoogleProductTemplate {
	public string LocalizedPrice { get; private set; }

	public GoogleProductTemplate(string localizedPrice) {
		LocalizedPrice = localizedPrice;
	}
}
