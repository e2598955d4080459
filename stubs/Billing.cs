// Stand-in for Stan's Assets' Android in-app billing (AndroidInAppPurchaseManager) and its example's GameDataExample.
// It answers unpaid: a purchase fails unless a test's own call has made purchases paid. Connecting and
// retrieving products succeed; answers arrive on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class GoogleProductTemplate
{
	public string SKU;
}

public class BillingResult
{
	public bool IsSuccess;
	public GooglePurchaseTemplate Purchase;
}

public class AndroidInventory
{
	internal readonly List<string> purchased = new List<string>();
	public List<GoogleProductTemplate> Products { get; } = new List<GoogleProductTemplate>();
	public bool IsProductPurchased(string sku) => purchased.Contains(sku);
}

public class AndroidInAppPurchaseManager
{
	static bool paid;
	public static AndroidInAppPurchaseManager Client { get; private set; } = new AndroidInAppPurchaseManager();
	public static event Action<BillingResult> ActionBillingSetupFinished, ActionRetrieveProducsFinished, ActionProductPurchased, ActionProductConsumed;
	static AndroidInAppPurchaseManager()
	{
		Host.resetting += () =>
		{
			paid = false;
			Client = new AndroidInAppPurchaseManager();
			ActionBillingSetupFinished = ActionRetrieveProducsFinished = ActionProductPurchased = ActionProductConsumed = null;
		};
	}

	/// <summary>For tests only: from now on the store takes the player's payment.</summary>
	public static void PayForTesting() => paid = true;

	public AndroidInventory Inventory { get; } = new AndroidInventory();

	public void AddProduct(string sku) => Inventory.Products.Add(new GoogleProductTemplate { SKU = sku });
	public void Connect() => Answer(ActionBillingSetupFinished, true, null);
	public void RetrieveProducDetails() => Answer(ActionRetrieveProducsFinished, true, null);

	public void Purchase(string sku)
	{
		Debug.Log("[billing] purchase " + sku + (paid ? ": paid" : ": not paid"));
		if (paid) Inventory.purchased.Add(sku);
		Answer(ActionProductPurchased, paid, sku);
	}

	public void Consume(string sku) => Answer(ActionProductConsumed, Inventory.purchased.Remove(sku), sku);

	static void Answer(Action<BillingResult> action, bool success, string sku)
		=> Host.Later(() => action?.Invoke(new BillingResult { IsSuccess = success, Purchase = new GooglePurchaseTemplate { SKU = sku } }));
}

public static class GameDataExample
{
	public static bool coinsBoost;
	static GameDataExample() { Host.resetting += () => coinsBoost = false; }
	public static void EnableCoinsBoost() => coinsBoost = true;
}
