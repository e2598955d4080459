/*
 * Registers a fixed set of Google Play product ids with an Android billing client, connects it,
 * and marks the store ready only after product details are fetched successfully. Purchase calls
 * made before that point only start initialization and buy nothing, so the caller must ask again.
 * A successful purchase of any of the eight items is consumed at once, and the consume callback
 * reports the item's number to JAllCalls and JAdController. For example, PurchaseItem(3) buys
 * "unlockallcars", which is consumed, and then CallBackItemPurchased(3) runs.
 */
using SA.Common.Pattern;
using UnityEngine;

public class JInApp : MonoBehaviour {

	public static JInApp instance;

	/// <summary>
	/// Only OnRetrieveProductsFinised sets this to true, and nothing here sets it back.
	/// </summary>
	private static bool _isInited = false;

	public const string COINS_ITEM = "small_coins_bag";

	public const string _ITEM1 = "noadspack";
	public const string _ITEM2 = "unlockalllevels";
	public const string _ITEM3 = "unlockallcars";
	public const string _ITEM4 = "coinspack1";
	public const string _ITEM5 = "coinspack2";
	public const string _ITEM6 = "coinspack3";
	public const string _ITEM7 = "coinspack4";
	public const string _ITEM8 = "coinspack5";

	public const string COINS_BOOST = "coins_bonus";

	/// <summary>
	/// Static guard that keeps init to one product registration, one handler subscription and one
	/// Connect per process.
	/// </summary>
	private static bool ListnersAdded;


	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Products must be added and handlers subscribed before Connect, so the setup callback already
	/// has a listener and the product list when it runs.
	/// </summary>
	public static void init(){
		if(ListnersAdded)return;
		AndroidInAppPurchaseManager.Client.AddProduct(_ITEM1);
		AndroidInAppPurchaseManager.Client.AddProduct(_ITEM2);
		AndroidInAppPurchaseManager.Client.AddProduct(_ITEM3);
		AndroidInAppPurchaseManager.Client.AddProduct(_ITEM4);
		AndroidInAppPurchaseManager.Client.AddProduct(_ITEM5);
		AndroidInAppPurchaseManager.Client.AddProduct(_ITEM6);
		AndroidInAppPurchaseManager.Client.AddProduct(_ITEM7);
		AndroidInAppPurchaseManager.Client.AddProduct(_ITEM8);
		
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
		AndroidInAppPurchaseManager.Client.Connect ();
		ListnersAdded = true;
	}

	/// <summary>
	/// Buys item 1 only; when the store is not ready, this call only starts initialization.
	/// </summary>
	public void PurchaseProduct(){
		if (isInited) {
			purchase(_ITEM1);
		} else {
			init();
		}
	}

	/// <summary>
	/// Ids 1 to 8 map to _ITEM1 to _ITEM8; any other id does nothing.
	/// </summary>
	public void PurchaseItem(int id){
		if (isInited) {
			switch (id) {
			case 1:
				purchase (_ITEM1);
				break;
			case 2:
				purchase (_ITEM2);
				break;
			case 3:
				purchase (_ITEM3);
				break;
			case 4:
				purchase (_ITEM4);
				break;
			case 5:
				purchase (_ITEM5);
				break;
			case 6:
				purchase (_ITEM6);
				break;
			case 7:
				purchase (_ITEM7);
				break;
			case 8:
				purchase (_ITEM8);
				break;
			}
		} else {
			init();
		}
	}
	
	public void InitializeStore(){
		init();
	}

	public void PurchaseItem(string id){
		if (isInited) {
			purchase (id);
		} else {
			init();
		}
	}

	public static bool isInited{
		get{
			return _isInited;
		}
	}


	public static void purchase(string SKU){
		AndroidInAppPurchaseManager.Client.Purchase (SKU);
	}

	public static void consume(string SKU){
		AndroidInAppPurchaseManager.Client.Consume (SKU);
	}

	/// <summary>
	/// Consuming here is what leads to the reward, because rewards are handed out in the consume
	/// callback; COINS_BOOST is matched but not consumed.
	/// </summary>
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		
		string SKU = purchase.SKU;

		switch (SKU) {
			case _ITEM1:
				consume(_ITEM1); break;
			case _ITEM2: 
				consume(_ITEM2); break;
			case _ITEM3:
				consume(_ITEM3);break;
			case _ITEM4:
				consume(_ITEM4);break;
			case _ITEM5:
				consume(_ITEM5);break;
			case _ITEM6:
				consume(_ITEM6);break;
			case _ITEM7:
				consume(_ITEM7);break;
			case _ITEM8:
				consume(_ITEM8);break;

			case COINS_BOOST:
				break;
		}
	}




	/// <summary>
	/// Maps the consumed SKU back to the same 1 to 8 number that PurchaseItem(int) takes, e.g.
	/// "coinspack2" gives 5; COINS_ITEM is matched but nothing is rewarded.
	/// </summary>
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		
		string SKU = purchase.SKU;
		switch (SKU) {
		case COINS_ITEM:
			
			break;
		case _ITEM1:							//for no Ads
			JAllCalls.instance.CallBackItemPurchased(1);
			JAdController.instance.NoAdsPurchasedSucc();
			break;
		case _ITEM2:
			JAllCalls.instance.CallBackItemPurchased(2);
			JAdController.instance.NoAdsPurchasedSucc();
			break;
		case _ITEM3:
			JAllCalls.instance.CallBackItemPurchased(3);
			JAdController.instance.NoAdsPurchasedSucc();
			break;
		case _ITEM4:
			JAllCalls.instance.CallBackItemPurchased(4);
			JAdController.instance.NoAdsPurchasedSucc();
			break;
		case _ITEM5:
			JAllCalls.instance.CallBackItemPurchased(5);
			JAdController.instance.NoAdsPurchasedSucc();
			break;
		case _ITEM6:
			JAllCalls.instance.CallBackItemPurchased(6);
			JAdController.instance.NoAdsPurchasedSucc();
			break;
		case _ITEM7:
			JAllCalls.instance.CallBackItemPurchased(7);
			JAdController.instance.NoAdsPurchasedSucc();
			break;
		case _ITEM8:
			JAllCalls.instance.CallBackItemPurchased(8);
			JAdController.instance.NoAdsPurchasedSucc();
			break;
		}
		
		
	}

	private static void OnProductPurchased(BillingResult result) {
		// Failed results are dropped without any callback to the game.
		if(result.IsSuccess) {
			OnProcessingPurchasedProduct(result.Purchase);
		}
	}
	
	
	private static void OnProductConsumed(BillingResult result) {
		if (result.IsSuccess) {
			OnProcessingConsumeProduct(result.Purchase);
		}
	}


	private static void OnBillingConnected(BillingResult result) {
		// The handler removes itself so that a later setup event does not trigger another product
		// fetch.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		if (result.IsSuccess == true) {
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
			AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
		}
	}

	private static void OnRetrieveProductsFinised(BillingResult result) {
		// Removed first so each RestorePurchases or setup subscription handles exactly one result.
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		if (result.IsSuccess == true) {
			UpdateStoreData ();
			
			_isInited = true;
		}
	}

	/// <summary>
	/// Fetches product details again; on success, UpdateStoreData runs and the store is marked
	/// ready.
	/// </summary>
	public void RestorePurchases(){
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
		AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
	}

	static private void UpdateStoreData() {		
		foreach(GoogleProductTemplate p in AndroidInAppPurchaseManager.Client.Inventory.Products) {
		}
		
		if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(COINS_ITEM)) {
			consume (COINS_ITEM);
		}

		// The boost is enabled from ownership on every refresh and is never consumed.
		if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(COINS_BOOST)) {
			GameDataExample.EnableCoinsBoost();
		}
	
	}
	
}
