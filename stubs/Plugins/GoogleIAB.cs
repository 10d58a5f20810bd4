// Stand-in for Prime31's Google in-app billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo): no store here. It answers unpaid and owns nothing; its events come at the next
// frame, after the call, as the store's would. Only a test puts items in `owned`.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported ()
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent ();
	}

	internal static void Inventory (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent (purchases, skus);
	}

	internal static void Consumed (GooglePurchase purchase)
	{
		if (purchase == null && consumePurchaseFailedEvent != null)
			consumePurchaseFailedEvent ("item not owned");
		else if (purchase != null && consumePurchaseSucceededEvent != null)
			consumePurchaseSucceededEvent (purchase);
	}
}

public static class GoogleIAB
{
	public static List<string> owned = new List<string> ();

	public static void init (string publicKey)
	{
		Debug.Log ("GoogleIAB: billing started");
		// This stub always reports billing as supported, whereas the real plug-in raises
		// billingNotSupportedEvent when the store cannot bill.
		Host.Post (GoogleIABManager.BillingSupported);
	}

	public static void queryInventory (string[] skus)
	{
		Debug.Log ("GoogleIAB: inventory asked for " + skus.Length + " items");
		List<GooglePurchase> purchases = new List<GooglePurchase> ();
		foreach (string sku in owned)
			purchases.Add (new GooglePurchase { productId = sku });
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo> ();
		foreach (string sku in skus)
			infos.Add (new GoogleSkuInfo { productId = sku, price = "n/a" });
		Host.Post (() => GoogleIABManager.Inventory (purchases, infos));
	}

	public static void consumeProduct (string sku)
	{
		Debug.Log ("GoogleIAB: consume " + sku);
		GooglePurchase purchase = owned.Remove (sku) ? new GooglePurchase { productId = sku } : null;
		Host.Post (() => GoogleIABManager.Consumed (purchase));
	}
}
