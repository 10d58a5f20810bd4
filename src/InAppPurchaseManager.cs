/*
 * Connects to Google Play billing through the GoogleIAB plugin, subscribes to its events in Start,
 * and queries the product list five seconds later. A purchase of the unlock-all product is granted
 * at once. Any other purchase is consumed first, and its reward is granted in
 * consumePurchaseSucceededEvent. A successful inventory query caches the SKU details and prices
 * and consumes every owned item, so those items also pass through the consume handler. Rewards
 * write the key total and unlock flags to PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour
{
		public static string pricesArrayKey = "pricesArrayKey";
		public static string[] allSkus = new string[] {
                        "com.calvivia.subwayrush.1000",
                        "com.calvivia.subwayrush.5000",
                        "com.calvivia.subwayrush.10000",
                        "com.calvivia.subwayrush.20000",
                        "com.calvivia.subwayrush.50000",
                        "com.calvivia.subwayrush.unlockallcart"
                };
		public static List<string> prices = new List<string> ();
		public static List<GoogleSkuInfo> storeProducts;

		void Start ()
		{
                string[] pricesArray = { "1", "2", "3" };
                PlayerPrefsX.SetStringArray(pricesArrayKey, pricesArray);

				string key = "your public key from the Android developer portal here";
				key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
				GoogleIAB.init (key);
		
				GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
				GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
				GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
				GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
				GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
				GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
				GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
				GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		
				// initQueryInventory requests all SKUs in allSkus; results arrive in
				// queryInventorySucceededEvent or queryInventoryFailedEvent.
				Invoke ("initQueryInventory", 5f);

		}

		#region events
		private void initQueryInventory ()
		{
				GoogleIAB.queryInventory (allSkus);
				
		}

		private void billingSupportedEvent ()
		{
				Debug.Log ("Kestrel billingSupportedEvent");
		}
	
	
		private void billingNotSupportedEvent (string error)
		{
				Debug.Log ("Kestrel billingNotSupportedEvent: " + error);
		}
	
	
		private void purchaseSucceededEvent (GooglePurchase purchase)
		{
				Debug.Log ("Kestrel purchased Item=" + purchase.productId);
		
				// allSkus[5] is the unlock-all item. It is not consumed here; it unlocks RailCart2
				// through RailCart5 and sets the NoAdsDone flag.
				if (purchase.productId == allSkus [5]) {
		
						PlayerPrefs.SetInt ("RailCart2", 1);
						PlayerPrefs.SetInt ("RailCart3", 1);
						PlayerPrefs.SetInt ("RailCart4", 1);
						PlayerPrefs.SetInt ("RailCart5", 1);
						PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				} else {
						// Consumable packs are granted only after consumption succeeds, in
						// consumePurchaseSucceededEvent.
						GoogleIAB.consumeProduct (purchase.productId);
				}
		
		}
	
	
		private void purchaseFailedEvent (string error, int response)
		{
				Debug.Log ("purchaseFailedEvent: " + error + ", response: " + response);
				// Re-queries the inventory after a failure, so an item already owned is consumed
				// and granted through the inventory handler.
				GoogleIAB.queryInventory (allSkus);
		}
	
	
		private void queryInventoryFailedEvent (string error)
		{
		}

		private void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
				// Replaced on every successful query, for use by other code.
				storeProducts = skus;
		
		
		
				foreach (GooglePurchase gp in purchases) {
			
						Debug.Log ("Kestrel found owned Item Warning..###" + gp.productId);
						// Every owned item is consumed, including the unlock-all item, whose
						// consume success grants its unlocks again.
						GoogleIAB.consumeProduct (gp.productId);
		
				}
		
				foreach (GoogleSkuInfo gs in skus) {
			
						// Each price string is stored in PlayerPrefs with its product id as the
						// key.
						PlayerPrefs.SetString (gs.productId, gs.price);
						Debug.Log ("-- Found items prices " + PlayerPrefs.GetString (gs.productId) + " " + gs.productId);
				}
		
		}




		private void consumePurchaseSucceededEvent (GooglePurchase purchase)
		{
				// Indexes 0 to 4 add 1000, 5000, 10000, 20000 and 50000 keys, save them, and set
				// NoAdsDone. For example, buying allSkus[2] raises 15 keys to 10015.
				if (purchase.productId == allSkus [0]) {
						GameController._totalkeys += 1000;
						GameController.SaveCoins ();
						PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				} else if (purchase.productId == allSkus [1]) {
						GameController._totalkeys += 5000;
						GameController.SaveCoins ();
						PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				} else if (purchase.productId == allSkus [2]) {
						GameController._totalkeys += 10000;
						GameController.SaveCoins ();

						PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				} else if (purchase.productId == allSkus [3]) {
						GameController._totalkeys += 20000;
						GameController.SaveCoins ();
						
						PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				} else if (purchase.productId == allSkus [4]) {
						GameController._totalkeys += 50000;
						GameController.SaveCoins ();
						PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				} else if (purchase.productId == allSkus [5]) {
						
						PlayerPrefs.SetInt ("RailCart2", 1);
						PlayerPrefs.SetInt ("RailCart3", 1);
						PlayerPrefs.SetInt ("RailCart4", 1);
						PlayerPrefs.SetInt ("RailCart5", 1);
						PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				} else if (purchase.productId == allSkus [6]) {
						PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				}
		
				if (Application.loadedLevelName == "Loopscene1") {
				} else if (Application.loadedLevelName == "LevelSelection") {
				}
		
				if (GameObject.Find ("Cointext")) {
				}
		
		}
		
		private void consumePurchaseFailedEvent (string error)
		{
				Debug.Log ("consumePurchaseFailedEvent: " + error);
		}

		#endregion
}
