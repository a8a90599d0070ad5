/*
 * Sells spell packs, an all-worlds unlock and ad removal through Android in-app billing. Start
 * calls Init, which registers product IDs, subscribes static purchase, consume and setup handlers,
 * and loads the store. Once setup succeeds, product details are fetched and their localized prices
 * are cached in PlayerPrefs. A purchased spell pack is consumed at once, and only the consume
 * callback adds spells to HintNumber, so the pack can be bought again. The Buy methods start a
 * purchase and send an analytics event.
 */
using UnityEngine;
using UnionAssets.FLE;

public class GoogleIAP : MonoBehaviour {
	public const string packOf50Spells = "50_spells";
	public const string packOf100Spells = "100_spells";
	public const string packOf200Spells = "200_spells";

	public const string unlockWorld2 = "apello";
	public const string unlockWorld3 = "itiner";
	public const string unlockWorld4 = "mortem";
	public const string unlockWorld5 = "ostium";
	public const string unlockAllWorlds = "unlockalllevels";

	public const string removeAds = "removeads";

	void Start () {
		Init ();
	}
	
	public void Init() {
		AddProducts();
		
		// Subscribing before LoadStore ensures the setup-finished handler is attached before the
		// store can report back.
		AndroidInAppPurchaseManager.ActionProductPurchased +=OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed +=OnProductConsumed;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished+= OnBillingConnected;
		
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();
	}
	
	
	/// <summary>
	/// These five IDs are the ones GetLocalPrice later looks up, so a product added here needs a
	/// matching price line there.
	/// </summary>
	private void AddProducts() {
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(packOf50Spells);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(packOf100Spells);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct (packOf200Spells);

		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(unlockAllWorlds);

		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(removeAds);
	}
	/// <summary>
	/// Runs after product details arrive successfully, caching each localized price string under
	/// its own PlayerPrefs key.
	/// </summary>
	public static void GetLocalPrice() {
		PlayerPrefs.SetString ("PackOf50Spell_price", SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails(packOf50Spells).LocalizedPrice);
		PlayerPrefs.SetString ("PackOf100Spell_price", SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails(packOf100Spells).LocalizedPrice);
		PlayerPrefs.SetString ("PackOf200Spell_price", SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails(packOf200Spells).LocalizedPrice);
		PlayerPrefs.SetString ("UnlockAllWorlds", SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails(unlockAllWorlds).LocalizedPrice);
		PlayerPrefs.SetString ("RemoveAds", SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails(removeAds).LocalizedPrice);
	}
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		
		// Spell packs are not credited here; consuming them defers crediting to
		// OnProcessingConsumeProduct, so spells are added only after the store confirms the
		// consume.
		switch(purchase.SKU) {
		case packOf50Spells:
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(purchase.SKU);
			break;
		case packOf100Spells:
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(purchase.SKU);
			break;
		case packOf200Spells:
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(purchase.SKU);
			break;

		case unlockAllWorlds:
			// Stores 140, the top of the level range used by the achievement tiers.
			PlayerPrefs.SetInt("LevelNumber",140);

			break;
		case removeAds:
				
			break;
		}
	}
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		switch(purchase.SKU) {
		case packOf50Spells:
			// Adds to the stored count, and GetInt yields 0 if HintNumber was never set. Example:
			// 30 stored plus the 50-pack gives 80.
			PlayerPrefs.SetInt("HintNumber",PlayerPrefs.GetInt("HintNumber")+50);
			break;
		case packOf100Spells:
			PlayerPrefs.SetInt("HintNumber",PlayerPrefs.GetInt("HintNumber")+100);
			break;
		case packOf200Spells:
			PlayerPrefs.SetInt("HintNumber",PlayerPrefs.GetInt("HintNumber")+200);
			break;
		}
	}

	public void Buy50Spell() {
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(packOf50Spells);
		SA_Singleton<AndroidGoogleAnalytics> .instance.SendEvent("Monetization", "Buy 50 Spells Button Clicked", "Buy 50 Spells from Cart");
	}
	public void Buy100Spell() {
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(packOf100Spells);
		SA_Singleton<AndroidGoogleAnalytics> .instance.SendEvent("Monetization", "Buy 100 Button Clicked", "Buy 100 Spells from Cart");
	}
	public void Buy200Spell() {
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(packOf200Spells);
		SA_Singleton<AndroidGoogleAnalytics> .instance.SendEvent("Monetization", "Buy 200 Spells Button Clicked", "Buy 200 Spells from Cart");
	}
	
	public void UnlockAllWorlds() {
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(unlockAllWorlds);
		SA_Singleton<AndroidGoogleAnalytics> .instance.SendEvent("Monetization", "Unlock All World Button Clicked", "Buy Unlock all Worlds from cart");
	}
	
	public void RemoveAds() {
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(removeAds);
		SA_Singleton<AndroidGoogleAnalytics> .instance.SendEvent("Monetization", "Buy Remove Ads Button Clicked", "Buy remove Ads from cart");
	}
	
	private static void OnProductPurchased(BillingResult result) {
		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase); 
		} else {
			// On failure, the response code and message appear in a native dialog, and nothing is
			// granted.
			AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " + result.message);
		}
	}
	private static void OnProductConsumed(BillingResult result) {
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase); 
		}
		// A failed consume grants nothing; the result is logged either way.
		Debug.Log("Cousume Responce: " + result.response.ToString() + " " + result.message);
	}
	
	private static void OnBillingConnected(BillingResult result) {
		// Unsubscribing first means setup is handled only once, even if the event fires again.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		if(result.isSuccess) {
			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
			// This handler removes itself in OnRetriveProductsFinised, so prices are fetched and
			// cached once per successful setup.
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
		}
		Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
	}
	
	private static void OnRetriveProductsFinised(BillingResult result) {
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;
		if(result.isSuccess) {
			// Prices are cached only on success; otherwise earlier cached strings stay as they
			// were.
			GetLocalPrice ();
		}
		Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
	}	
}
