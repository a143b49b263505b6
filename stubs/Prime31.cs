// Stand-in for the Google Play billing and AdMob plugins (Prime31): a store that owns nothing unless a test adds a purchase, and a local interstitial.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString() => "purchase " + productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public override string ToString() => "sku " + productId;
	}

	public static class GoogleIAB
	{
		// What the store owns: only a test's own call adds to it.
		public static List<string> owned = new List<string>();
		public static void init(string publicKey) { }

		public static void queryInventory(string[] skus) => GoogleIABManager.queryInventorySucceeded(
			skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
			skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		// The store's callbacks.
		public static void purchaseSucceeded(GooglePurchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
		public static void purchaseFailed(string error, int errorCode) => purchaseFailedEvent?.Invoke(error, errorCode);
		internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => queryInventorySucceededEvent?.Invoke(purchases, skus);

		internal static void Clear()
		{
			purchaseSucceededEvent = null;
			purchaseFailedEvent = null;
			queryInventorySucceededEvent = null;
			queryInventoryFailedEvent = null;
		}
	}

	public static class AdMobAndroid
	{
		internal static bool ready;

		public static void requestInterstital(string unitId)
		{
			ready = true;
			Debug.Log("AdMob: interstitial loaded for " + unitId);
		}

		public static bool isInterstitalReady() => ready;

		public static void displayInterstital()
		{
			ready = false;
			Debug.Log("AdMob: interstitial shown");
		}
	}

	public static class Utils
	{
		public static void logObject(IEnumerable items)
		{
			foreach (var item in items) Debug.Log(item);
		}
	}
}
